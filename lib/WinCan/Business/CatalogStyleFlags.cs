/*
 * Wraps an integer of catalog style flags. Each property tests the single bit whose number starts
 * its name.
 */
namespace TORLATIX.WinCan.Business
{
    /// <summary>Style flags of a catalog: bit n is the flag named _nn_.</summary>
    public class CatalogStyleFlags
    {
        private readonly int m_flags;

        public CatalogStyleFlags(int flags)
        {
            m_flags = flags;
        }

        /// <summary>
        /// Example: flags 10 (binary 1010) give Bit(3) true and Bit(2) false.
        /// </summary>
        private bool Bit(int n) => (m_flags & (1 << n)) != 0;

        public bool _03_EnglishType => Bit(3);
        public bool _06_JapanType => Bit(6);
        public bool _10_IsybauOldType => Bit(10);
        public bool _11_ATVM143Type => Bit(11);
        public bool _13_IsybauXMLType => Bit(13);
        public bool _14_DanDasType => Bit(14);
        public bool _15_PACPType => Bit(15);
        public bool _16_DWAM149Type => Bit(16);
        public bool _23_HasRatings => Bit(23);
    }
}
