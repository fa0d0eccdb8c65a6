using System;
using System.Collections.Generic;

namespace Frame
{
    /// <summary>Settings of this machine and 账套, filled by the start.</summary>
    public class global_Set
    {
        public static global_Set Instance { get; } = new global_Set();

        /// <summary>本机号</summary>
        public string benJiHao { get; set; }

        /// <summary>账套: names the database file.</summary>
        public string NowDatabaseName { get; set; }

        /// <summary>客户端编号</summary>
        public string HardwareNumber { get; set; }

        /// <summary>One note for every business call, shown by the debug log.</summary>
        public List<InterNetNote> InterNetNotes { get; } = new List<InterNetNote>();
    }

    public class InterNetNote
    {
        public DateTime 时间 { get; set; }
        public string 调用 { get; set; }
        public string 结果 { get; set; }
    }
}
