/*
 * Supplies the string constants, bit flags and method-name helper that other parts of this partial
 * class read; none of it holds state or runs on its own. Each n- and s-prefixed value is its own
 * name with the prefix removed, so the identifier and the text it stands for cannot drift apart.
 */
using System.Reflection;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    // The names of the old catalog format that the consistency check (ObservationCatalogEditor.CheckParameters.cs) reads:
    // tables, columns, filters and sort orders take the name after their prefix; the lng* texts are text keys
    // and hand back their own name.
    public partial class ObservationCatalogEditor
    {
        /// <summary>
        /// Table names; nNOTE_PARAMETERS drops only its leading n, so its value keeps the
        /// underscore and both words.
        /// </summary>
        const string nAMECatFiles = "CatFiles", nAMEObservations = "Observations", nAMEParameters = "Parameters",
            nAMESubParameters = "SubParameters", nAMELists = "Lists", nAMEEntries = "Entries",
            nAMERecommendations = "Recommendations", nAMESBU = "SBU", nNOTE_PARAMETERS = "NOTE_PARAMETERS";
        /// <summary>
        /// The s- and n-prefixed column names come in pairs with equal values, so sCODE and nCODE
        /// both give the same text and compare equal as strings.
        /// </summary>
        const string sCODE = "CODE", sCODE_PARAMETER = "CODE_PARAMETER", sTEXT_DATEN = "TEXT_DATEN", sTXADD1 = "TXADD1",
            sFUNKTION_BEGINN = "FUNKTION_BEGINN", nCODE = "CODE", nCODE_PARAMETER = "CODE_PARAMETER",
            nTEXT_DATEN = "TEXT_DATEN", nTXADD1 = "TXADD1", nKEYDATA = "KEYDATA", nKEYDATA_PARAMETER = "KEYDATA_PARAMETER",
            nUPPER_BOUND = "UPPER_BOUND", nPOSITION = "POSITION", nMAX_SCORE = "MAX_SCORE", nRECOM_FLAG = "RECOM_FLAG";
        /// <summary>
        /// nAND carries a space on each side, so two conditions joined with it stay apart without
        /// extra spacing; the other names keep their FILTER_, AK_, ACNOTE_ and SORT_ parts in the
        /// value.
        /// </summary>
        const string nFILTER_CatFiles = "FILTER_CatFiles", nFILTER_ENTRIES = "FILTER_ENTRIES", nAND = " AND ",
            nAK_OBSERVATIONS_SFILE = "AK_OBSERVATIONS_SFILE", nAK_PARAMETERS_NOTE = "AK_PARAMETERS_NOTE",
            nAK_PARAMETERS_NOTE_IS_PARAM = "AK_PARAMETERS_NOTE_IS_PARAM", nAK_PARAMETERS_PARAM = "AK_PARAMETERS_PARAM",
            nAK_RECOMMENDATIONS_ENTRIES = "AK_RECOMMENDATIONS_ENTRIES", nACNOTE_PARAMETERS = "ACNOTE_PARAMETERS",
            nACNOTE_PARAMETERS_PARAM = "ACNOTE_PARAMETERS_PARAM", nSORT_Observations = "SORT_Observations",
            nSORT_NoteParameters = "SORT_NoteParameters", nSORT_RECOMMENDATIONS = "SORT_RECOMMENDATIONS";
        /// <summary>
        /// Unlike the groups above, these values keep their lng prefix, so the key handed on is the
        /// full identifier, for example "lngProtokoll46".
        /// </summary>
        const string lngSeperator = "lngSeperator", lngTXADD1 = "lngTXADD1", lngParamTXADD1 = "lngParamTXADD1",
            lngSubParamTXADD1 = "lngSubParamTXADD1", lngProtokollParameter = "lngProtokollParameter",
            lngProtokoll46 = "lngProtokoll46", lngProtokoll47 = "lngProtokoll47", lngProtokoll51 = "lngProtokoll51",
            lngProtokoll52 = "lngProtokoll52", lngProtokoll53 = "lngProtokoll53", lngProtokoll54 = "lngProtokoll54",
            lngProtokoll55 = "lngProtokoll55", lngProtokoll56 = "lngProtokoll56", lngProtokoll57 = "lngProtokoll57",
            lngProtokoll58 = "lngProtokoll58", lngProtokoll59 = "lngProtokoll59", lngProtokoll60 = "lngProtokoll60",
            lngProtokoll61 = "lngProtokoll61", lngProtokoll62 = "lngProtokoll62";

        /// <summary>
        /// Each member is a distinct power of two, so flags combine with bitwise OR into one long
        /// and are tested by masking; another member would need the next free bit, 8.
        /// </summary>
        enum nEntryFlags : long { bReplaceRecommendationWithUserDefinedText = 1, nbIsSaveIndexRelevant = 2, nbIsAccompaignedByJoker = 4 }

        /// <summary>
        /// Returns only the bare member name, without its declaring type or parameters; a null
        /// argument throws NullReferenceException.
        /// </summary>
        static string nMETHODE(MethodBase method) => method.Name;
    }
}
