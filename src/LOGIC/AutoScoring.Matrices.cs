using System.Collections.Generic;
using System.Drawing;

using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX.LOGIC
{
    public partial class AutoScoring
    {
        /// <summary>
        /// Every table is a new Dictionary, so each instance owns its own copies and changing one
        /// instance's tables leaves others untouched. Collection initializers call Dictionary.Add,
        /// so if two ids in one table return equal strings, the constructor throws
        /// ArgumentException and no field is assigned. Each scoring list starts with an item whose
        /// integer is 1, and the later items carry 2, 3 or 4. Most keys come in pairs that list the
        /// same items with 1 and 3 swapped: 107852 gives the 107902 item 1 and the 107982 item 3,
        /// while 108062 reverses them. Keys 111502 and 111860 hold a single item.
        /// </summary>
        public AutoScoring()
        {
            //////////////////SCORING MATRIX //////////////////////////
            m_scoringMatrix = new Dictionary<string, List<AdvancedItem>>() {
                {
                    StringTable.Get(107444),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 2, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(107732),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(107776),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(107810),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(107852),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107902), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107982), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108062),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107982), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107902), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108106),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107982), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107902), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108140),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107982), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107902), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108182),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108232),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108276),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108310),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(107616) }, StringTable.Get(107652), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(107494) }, StringTable.Get(107536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108352),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108440), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108564), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(108682), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108762),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108564), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108440), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(108682), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108814),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(108682), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108440), 4, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108564), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(108860),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108908), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108988), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(109068), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109148),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108988), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108908), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(109068), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109200),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(108644) }, StringTable.Get(109068), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108400) }, StringTable.Get(108908), 4, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(108520) }, StringTable.Get(108988), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109246),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(109284) }, StringTable.Get(109314), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109394) }, StringTable.Get(109424), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109504) }, StringTable.Get(109536), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109616),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(109394) }, StringTable.Get(109424), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109504) }, StringTable.Get(109536), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109284) }, StringTable.Get(109314), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109654),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(109504) }, StringTable.Get(109536), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109394) }, StringTable.Get(109424), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109284) }, StringTable.Get(109314), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109694),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(109732) }, StringTable.Get(109762), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109842) }, StringTable.Get(109874), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109954),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(109842) }, StringTable.Get(109874), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(109732) }, StringTable.Get(109762), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(109994),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110032) }, StringTable.Get(110062), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110142) }, StringTable.Get(110174), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110254),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110142) }, StringTable.Get(110174), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110032) }, StringTable.Get(110062), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110294),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110326) }, StringTable.Get(110350), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(110454), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(110558), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110638),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(110454), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(110558), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110326) }, StringTable.Get(110350), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110670),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(110558), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(110454), 3, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110326) }, StringTable.Get(110350), 4, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110702),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(110734), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(110814), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110894),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(110814), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(110734), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(110926),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(111000), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(111080), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111160),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(110534) }, StringTable.Get(111080), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(110430) }, StringTable.Get(111000), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111234),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111266) }, StringTable.Get(111290), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(111370) }, StringTable.Get(111392), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111472),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111370) }, StringTable.Get(111392), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(111266) }, StringTable.Get(111290), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111502),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111266) }, StringTable.Get(111534), 1, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111614),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111644) }, StringTable.Get(111666), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(111746) }, StringTable.Get(111780), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111746),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111746) }, StringTable.Get(111780), 1, (Font)null, null),
                        new AdvancedItem(new string[]{ StringTable.Get(111644) }, StringTable.Get(111666), 3, (Font)null, null)
                    }
                },

                {
                    StringTable.Get(111860),
                    new List<AdvancedItem>{
                        new AdvancedItem(new string[]{ StringTable.Get(111894) }, StringTable.Get(111920), 1, (Font)null, null)
                    }
                },
            };
            ///////////////////////////////////////////////////////////////////////////

            //////////////////PROFILE MATRIX//////////////////////////////////////////

            m_profileMatrix = new Dictionary<string, string>()
            {
                { StringTable.Get(107536), StringTable.Get(112000)},
                { StringTable.Get(107902), StringTable.Get(112000)},
                { StringTable.Get(107652), StringTable.Get(112082)},
                { StringTable.Get(107982), StringTable.Get(112082)},
                { StringTable.Get(108440), StringTable.Get(112170)},
                { StringTable.Get(108908), StringTable.Get(112170)},
                { StringTable.Get(108564), StringTable.Get(112170)},
                { StringTable.Get(108988), StringTable.Get(112170)},
                { StringTable.Get(108682), StringTable.Get(112268)},
                { StringTable.Get(109068), StringTable.Get(112268)},
                { StringTable.Get(109314), StringTable.Get(112334)},
                { StringTable.Get(109424), StringTable.Get(112398)},
                { StringTable.Get(109536), StringTable.Get(112462)},
                { StringTable.Get(109762), StringTable.Get(112398)},
                { StringTable.Get(109874), StringTable.Get(112462)},
                { StringTable.Get(110062), StringTable.Get(112522)},
                { StringTable.Get(110174), StringTable.Get(112572)},
                { StringTable.Get(110350), StringTable.Get(112624)},
                { StringTable.Get(110454), StringTable.Get(112666)},
                { StringTable.Get(110558), StringTable.Get(112708)},
                { StringTable.Get(110734), StringTable.Get(112750)},
                { StringTable.Get(110814), StringTable.Get(112778)},
                { StringTable.Get(111000), StringTable.Get(112666)},
                { StringTable.Get(111080), StringTable.Get(112708)},
                { StringTable.Get(111290), StringTable.Get(112806)},
                { StringTable.Get(111392), StringTable.Get(112806)},
                { StringTable.Get(111534), StringTable.Get(112806)},
                { StringTable.Get(111666), StringTable.Get(112848)},
                { StringTable.Get(111780), StringTable.Get(112848)},
                { StringTable.Get(111920), StringTable.Get(112912)},
            };

            //////////////////DEFECT MATRIX//////////////////////////////////////////

            m_defectMatrix = new Dictionary<string, string>()
            {
                { StringTable.Get(107536), StringTable.Get(72690)},
                { StringTable.Get(107902), StringTable.Get(72690)},
                { StringTable.Get(107652), StringTable.Get(72690)},
                { StringTable.Get(107982), StringTable.Get(72690)},
                { StringTable.Get(108440), StringTable.Get(113014)},
                { StringTable.Get(108908), StringTable.Get(113014)},
                { StringTable.Get(108564), StringTable.Get(113014)},
                { StringTable.Get(108988), StringTable.Get(113014)},
                { StringTable.Get(108682), StringTable.Get(72690)},
                { StringTable.Get(109068), StringTable.Get(72690)},
                { StringTable.Get(109314), StringTable.Get(72690)},
                { StringTable.Get(109424), StringTable.Get(72690)},
                { StringTable.Get(109536), StringTable.Get(72690)},
                { StringTable.Get(109762), StringTable.Get(72690)},
                { StringTable.Get(109874), StringTable.Get(72690)},
                { StringTable.Get(110062), StringTable.Get(72690)},
                { StringTable.Get(110174), StringTable.Get(72690)},
                { StringTable.Get(110350), StringTable.Get(72690)},
                { StringTable.Get(110454), StringTable.Get(72690)},
                { StringTable.Get(110558), StringTable.Get(72690)},
                { StringTable.Get(110734), StringTable.Get(72690)},
                { StringTable.Get(110814), StringTable.Get(72690)},
                { StringTable.Get(111000), StringTable.Get(72690)},
                { StringTable.Get(111080), StringTable.Get(72690)},
                { StringTable.Get(111290), StringTable.Get(72690)},
                { StringTable.Get(111392), StringTable.Get(72690)},
                { StringTable.Get(111534), StringTable.Get(72690)},
                { StringTable.Get(111666), StringTable.Get(72690)},
                { StringTable.Get(111780), StringTable.Get(72690)},
                { StringTable.Get(111920), StringTable.Get(72690)},
            };

            //////////////////TEMPLATE MATRIX//////////////////////////////////////////

            m_templateMatrix = new Dictionary<string, string>()
            {
                { StringTable.Get(107536), StringTable.Get(113022)},
                { StringTable.Get(107902), StringTable.Get(113022)},
                { StringTable.Get(107652), StringTable.Get(113102)},
                { StringTable.Get(107982), StringTable.Get(113102)},
                { StringTable.Get(108440), StringTable.Get(113182)},
                { StringTable.Get(108908), StringTable.Get(113182)},
                { StringTable.Get(108564), StringTable.Get(113262)},
                { StringTable.Get(108988), StringTable.Get(113262)},
                { StringTable.Get(108682), StringTable.Get(113262)},
                { StringTable.Get(109068), StringTable.Get(113262)},
                { StringTable.Get(109314), StringTable.Get(113342)},
                { StringTable.Get(109424), StringTable.Get(113422)},
                { StringTable.Get(109536), StringTable.Get(113502)},
                { StringTable.Get(109762), StringTable.Get(113582)},
                { StringTable.Get(109874), StringTable.Get(113662)},
                { StringTable.Get(110062), StringTable.Get(113742)},
                { StringTable.Get(110174), StringTable.Get(113822)},
                { StringTable.Get(110350), StringTable.Get(113902)},
                { StringTable.Get(110454), StringTable.Get(113982)},
                { StringTable.Get(110558), StringTable.Get(114062)},
                { StringTable.Get(110734), StringTable.Get(113982)},
                { StringTable.Get(110814), StringTable.Get(114062)},
                { StringTable.Get(111000), StringTable.Get(114142)},
                { StringTable.Get(111080), StringTable.Get(114222)},
                { StringTable.Get(111290), StringTable.Get(114302)},
                { StringTable.Get(111392), StringTable.Get(114302)},
                { StringTable.Get(111534), StringTable.Get(114302)},
                { StringTable.Get(111666), StringTable.Get(114302)},
                { StringTable.Get(111780), StringTable.Get(114302)},
                { StringTable.Get(111920), StringTable.Get(114382)},
            };

            //////////////////CONDITIONS//////////////////////////////////////////

            m_conditions = new Dictionary<string, string>()
            {
                {StringTable.Get(114462), StringTable.Get(114486)},
                {StringTable.Get(114496), StringTable.Get(114518)},
                {StringTable.Get(114528), StringTable.Get(114486)},
                {StringTable.Get(114542), StringTable.Get(114518)},
                {StringTable.Get(114556), StringTable.Get(114486)},
                {StringTable.Get(114570), StringTable.Get(114486)},
                {StringTable.Get(114584), StringTable.Get(114598)},
                {StringTable.Get(114608), StringTable.Get(114518)},
                {StringTable.Get(114622), StringTable.Get(114486)},
                {StringTable.Get(114646), StringTable.Get(114598)},
                {StringTable.Get(114670), StringTable.Get(114518)},
                {StringTable.Get(114692), StringTable.Get(114486)},
                {StringTable.Get(114706), StringTable.Get(114518)},
                {StringTable.Get(114722), StringTable.Get(114518)},
                {StringTable.Get(114738), StringTable.Get(114598)},
                {StringTable.Get(114754), StringTable.Get(114486)},
            };

            //////////////////OTHER DATA//////////////////////////////////////////
            m_scoringStandard = null;
            // From here on every field starts null, false or zero. Code that reads one before it
            // is assigned gets that empty value, not an object, so it must check or set the field
            // first.
            m_objectType = null;
            // None of these assignments reads another field, so their order is free to change.
            // They run only after all five tables are built, so a constructed instance always has
            // its tables filled while these fields are still empty.
            m_validStandards = null;
            m_scoringCatalog = null;
            m_scoringProfile = null;
            m_styleFlags = null;
            m_underlayingTemplate = null;
            // Both defect calculations are off until they are turned on, so a fresh instance
            // computes neither density nor length.
            m_calcDefectDensity = false;
            m_calcDefectLength = false;
            m_evaluator = null;
            // The count starts at zero, so any loop or limit bound to it does nothing until a real
            // value is set.
            m_maxCount = 0;
            // Like the fields above, these two get no value from the parameterless constructor, so
            // any value they hold has to be assigned after construction.
            m_onProgress = null;
            m_onLogging = null;
        }
    }
}
