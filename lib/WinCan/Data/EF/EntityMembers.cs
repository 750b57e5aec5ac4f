using System;
using System.Linq;

namespace TORLATIX.WinCan.Data.EF
{
    public partial class SECTION
    {
        /// <summary>The section's identifier (its key column).</summary>
        public Guid GUId { get { return OBJ_PK; } }
    }

    public partial class NODE
    {
        public Guid GUId { get { return OBJ_PK; } }
    }

    public partial class SECINSP
    {
        /// <summary>Text that names the inspection in lists: its key and start date.</summary>
        public string Display
        {
            get { return (INS_Key ?? string.Empty) + (INS_StartDate.HasValue ? " (" + INS_StartDate.Value.ToShortDateString() + ")" : string.Empty); }
        }

        /// <summary>Marks the inspection as started now (neither finished nor abandoned).</summary>
        public void StartNew()
        {
            if (!INS_StartDate.HasValue) INS_StartDate = DateTime.Today;
            if (!INS_StartTime.HasValue) INS_StartTime = DateTime.Now;
            V_INS_Completed = false;
            V_INS_Abandoned = false;
        }

        public void FinishNew()
        {
            V_INS_Completed = true;
            V_INS_Abandoned = false;
        }

        public void AbandonedNew()
        {
            V_INS_Abandoned = true;
            V_INS_Completed = false;
        }
    }

    public partial class NODINSP
    {
        public void StartNew()
        {
            V_INS_Completed = false;
            V_INS_Abandoned = false;
        }

        public void FinishNew()
        {
            V_INS_Completed = true;
            V_INS_Abandoned = false;
        }
    }

    public partial class CATDIR
    {
        /// <summary>Name of the catalog directory table in catalog data sets.</summary>
        public const string TABLENAME = "Catalog";

        public string BaseType { get { return CDIR_BaseType; } }
        public string CustomType { get { return CDIR_CustomType; } }
        public string Country { get { return CDIR_Country; } }
        public string Language { get { return CDIR_Language; } }

        /// <summary>Sort order of catalog directory lists.</summary>
        public const string SORT = "CDIR_Key";

        /// <summary>Columns of the catalog editor grid, by position.</summary>
        public enum F
        {
            CATALOGTYPE = 2, OBJECTTYPE = 3, FBBART_ID = 4, STYLE_TYPEID = 5, MASKSTYLE = 8, PICTUREFNAME = 9, INFORMATION = 10, L_FORMULA = 11, L_PATH = 15, L_PATH2FILE = 16,
        }

        /// <summary>Names of the product (catalog tree) columns.</summary>
        public static class PRODUCT
        {
            public const string _NODEID = "CDIR_PK";
        }
    }

    public partial class SECOBS
    {
        /// <summary>The observation's photo (file name of its last stored one): the grid column a file is dropped on (GridContainer.Photos.cs).</summary>
        public string FILE_PHOTO { get { return SECOBSMM.Where(m => m.OMM_Deleted == null && m.OMM_Type == "FOTO").Select(m => m.OMM_FileName).LastOrDefault(); } }
    }

    public partial class NODOBS
    {
        public string FILE_PHOTO { get { return NODOBSMM.Where(m => m.OMM_Deleted == null && m.OMM_Type == "FOTO").Select(m => m.OMM_FileName).LastOrDefault(); } }
    }

    public partial class USRCOL
    {
        /// <summary>A column of the project alone, based on no column of the system template.</summary>
        public bool V_COL_IsStandalone { get { return !COL_BasedOn_REF.HasValue; } }
    }

    public partial class PROGVIEW
    {
        /// <summary>Text that names the view in lists.</summary>
        public string Display { get { return PV_Key; } }
    }

    public partial class PROJECT
    {
        /// <summary>Country codes stored in PRJ_Country.</summary>
        public static class PROJECT_Country_Dict
        {
            public const string PHILIPPINES = "PH";
        }
    }

    public partial class DAT
    {
        /// <summary>Name of the data array type table in catalog data sets.</summary>
        public const string TABLENAME = "DAT";
        public const string SORT = "DAT_PK";

        /// <summary>The view of data array types below a catalog directory (a row filter): a catalog set holds one directory's types, so all its rows.</summary>
        public static class CatalogDirectory
        {
            public const string ViewName = "";
        }
    }
}
