/// <summary>
/// PNP/NPN Type Class
/// </summary>
namespace SDManager2.Common.Data
{
    /// <summary>
    /// Class to store PNP/NPN Type
    /// </summary>
    public class CPnpnpnFunc : CDataAddrress
    {
        /// <summary>
        /// PNP/NPN Type
        /// </summary>
        public Setting.EPnpNpnType DbPnpNpnFunc { get; set; }

        /// <summary>
        /// The initial value of the PNP/NPN type.
        /// </summary>
        public static Setting.EPnpNpnType CbInitPnpNpnFunc;

        /// <summary>
        /// Constructor
        /// </summary>
        public CPnpnpnFunc()
        {
            // Copies the shared static initial value when the object is built. Changing
            // CbInitPnpNpnFunc later affects only instances created afterwards.
            DbPnpNpnFunc = CbInitPnpNpnFunc;
        }

        /// <summary>
        /// PNP / NPN type Return of value
        /// </summary>
        /// <returns>PNP / NPN Type</returns>
        public Setting.EPnpNpnType GetPnpnpnSetting()
        {
            return DbPnpNpnFunc;
        }

        /// <summary>
        /// PNP / NPN type Value set
        /// </summary>
        /// <param name="DclData"></param>
        public void SetPnpnpnSetting(Setting.EPnpNpnType DclData)
        {
            DbPnpNpnFunc = DclData;
        }

        /// <summary>
        /// Return the DB string for PNP / NPN type
        /// </summary>
        /// <returns>DB string of PNP / NPN type</returns>
        public string GetDataText()
        {
            string DstrPnpnpnText;

            // Any value other than PNPTYPE writes "01", so the text has only these two forms.
            if (DbPnpNpnFunc == Setting.EPnpNpnType.PNPTYPE)
            {
                DstrPnpnpnText = "00";
            }
            else
            {
                DstrPnpnpnText = "01";
            }

            // Pads the text to 8 characters, the width of the PNP/NPN group in CDataAddrress:
            // PNPTYPE gives "00000000" and anything else gives "01000000".
            DstrPnpnpnText += "000000";

            return DstrPnpnpnText;
        }

        /// <summary>
        /// Compare the selected PNP / NPN type with DB
        /// </summary>
        /// <returns>PNP / NPN type value Whether the selection value and the DB value match
        /// from the result</returns>
        /// <para>The settings coincide | Return true</para>
        /// <para>The settings do not match. | Return false.</para>
        public bool IsEqual()
        {
            // Compare the selected PNP / NPN type with DB
            return CIFUData.DstrPnpNpnFunc.Equals(GetDataText());
        }

        /// <summary>
        /// Data update 
        /// </summary>
        /// <param name="DstrDataText">Text data to use for updates</param>
        public void RefreshData(string DstrDataText)
        {
            int DiOffset = 0;
            // Reads the first CiPnpNpnSelect (2) characters. A text shorter than that throws from
            // Substring, and the six characters after it are not looked at.
            string DstrFuncSetting = DstrDataText.Substring(DiOffset, CiPnpNpnSelect);

            // Only "00" means PNPTYPE. "01" and any other pair, such as "FF", give NPNTYPE, so
            // GetDataText after RefreshData("FF000000") returns "01000000".
            if (DstrFuncSetting == "00")
            {
                DbPnpNpnFunc = Setting.EPnpNpnType.PNPTYPE;
            }
            else
            {
                DbPnpNpnFunc = Setting.EPnpNpnType.NPNTYPE;
            }
        }
    }
}
