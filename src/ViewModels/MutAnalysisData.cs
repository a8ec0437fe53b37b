/*
 * Plain data holder with no logic: an integer sequence number and nine publicly settable string
 * properties, null until assigned.
 */
namespace SDManager2.ViewModels
{
    public class MutAnalysisData
    {
        public int DataSeqNum { get; set; }
        /// <summary>
        /// Times are stored as strings, so nothing here parses or validates them.
        /// </summary>
        public string T1Time { get; set; }
        public string T2Time { get; set; }
        public string T3Time { get; set; }
        public string T4Time { get; set; }
        public string T5Time { get; set; }
        public string BlockedChannel { get; set; }
        public string BlockedBottomAxis { get; set; }
        public string BlockedTopAxis { get; set; }
        public string SeqFlag { get; set; }
    }
}
