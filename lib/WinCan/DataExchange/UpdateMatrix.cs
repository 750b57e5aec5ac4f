using System.Collections.Generic;

namespace TORLATIX.WinCan.DataExchange
{
    /// <summary>The parts of a naming composition a form shows or refreshes.</summary>
    public enum UpdateFlags { TYPE = 1, TEXT, LIST, COUNTER, COUNTERSTART, COUNTERSTOP, COUNTERSTEP }

    /// <summary>Which parts are switched on; OnLoad is set while a form fills itself, so its handlers stay quiet.</summary>
    public class UpdateMatrix
    {
        private readonly HashSet<int> m_on = new HashSet<int>();

        public bool OnLoad { get; set; }

        public void On(params int[] flags) { foreach (var f in flags) m_on.Add(f); }
        public void Off(params int[] flags) { foreach (var f in flags) m_on.Remove(f); }
        public bool Is(int flag) => m_on.Contains(flag);
    }
}
