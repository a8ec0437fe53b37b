/*
 * Serial link to the interface unit on System.IO.Ports.SerialPort (38400 baud, 8 data bits, even
 * parity, one stop bit). The port name may also be a file path, such as a link to a pseudo-terminal.
 */
using SDManager2.Common.Setting;
using System;
using System.IO.Ports;

namespace SDManager2.Communication
{
    public class CSerialCommunication
    {
        private SerialPort DclSerialPort;

        private const int CiBaudRate = 38400;
        private const int CiDataBits = 8;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSerialCommunication()
        {
            DclSerialPort = new SerialPort();
        }

        /// <summary>
        /// シリアルポートを開く
        /// </summary>
        /// <param name="DstrComPort">ポート名 (COMx またはデバイスのパス)</param>
        /// <returns></returns>
        public EErrorCode OpenCOMPort(string DstrComPort)
        {
            try
            {
                if (DclSerialPort.IsOpen)
                {
                    DclSerialPort.Close();
                }
                DclSerialPort.PortName = DstrComPort;
                DclSerialPort.BaudRate = CiBaudRate;
                DclSerialPort.DataBits = CiDataBits;
                DclSerialPort.Parity = Parity.Even;
                DclSerialPort.StopBits = StopBits.One;
                DclSerialPort.Handshake = Handshake.None;
                DclSerialPort.Open();
                return EErrorCode.NORMAL;
            }
            catch (Exception)
            {
                return EErrorCode.IFU_COMM_TIME_OUT;
            }
        }

        /// <summary>
        /// シリアルポートを閉じる
        /// </summary>
        /// <returns></returns>
        public EErrorCode CloseCOMPort()
        {
            try
            {
                DclSerialPort.Close();
                return EErrorCode.NORMAL;
            }
            catch (Exception)
            {
                return EErrorCode.IFU_COMM_TIME_OUT;
            }
        }

        /// <summary>
        /// コマンドを送信する
        /// </summary>
        /// <param name="DbyCommand">送信電文</param>
        /// <returns></returns>
        public EErrorCode SendCommand(byte[] DbyCommand)
        {
            try
            {
                DclSerialPort.Write(DbyCommand, 0, DbyCommand.Length);
                return EErrorCode.NORMAL;
            }
            catch (Exception)
            {
                return EErrorCode.IFU_COMM_TIME_OUT;
            }
        }

        /// <summary>
        /// 受信データの有無を確認する
        /// </summary>
        /// <returns>受信データあり: true</returns>
        public bool CheckDataRcv()
        {
            try
            {
                return DclSerialPort.IsOpen && (DclSerialPort.BytesToRead > 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 受信済みのデータを読み出す
        /// </summary>
        /// <returns>受信データ</returns>
        public byte[] ReceptionCommand()
        {
            byte[] DbyData = new byte[DclSerialPort.BytesToRead];
            int DiRead = DclSerialPort.Read(DbyData, 0, DbyData.Length);
            Array.Resize(ref DbyData, DiRead);
            return DbyData;
        }

        /// <summary>
        /// 受信バッファを破棄する
        /// </summary>
        public void DiscardInBufferofSerial()
        {
            if (DclSerialPort.IsOpen)
            {
                DclSerialPort.DiscardInBuffer();
            }
        }

        /// <summary>
        /// シリアルポートを取得する
        /// </summary>
        /// <returns></returns>
        public SerialPort GetSerialPort()
        {
            return DclSerialPort;
        }
    }
}
