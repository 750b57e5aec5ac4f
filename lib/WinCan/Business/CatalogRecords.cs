namespace TORLATIX.WinCan.Business
{
    // Catalog tables that the entity model does not carry (COLUMN_TYPE, CLX, RATING*, CATLOG): their
    // objects hold no record, so the catalog editor copies no rows into them.

    /// <summary>A column type of a catalog (COLUMN_TYPE).</summary>
    public partial class ColumnType : BaseObjects
    {
        public ColumnType() : base(null, null) { }
    }

    /// <summary>Link of a class to a catalog (CLX).</summary>
    public partial class ClX : BaseObjects
    {
        public ClX() : base(null, null) { }
    }

    /// <summary>A rating rule of a catalog (RATING).</summary>
    public partial class Rating : BaseObjects
    {
        public Rating() : base(null, null) { }
    }

    /// <summary>A rating of an object type (RATING_OBJECT).</summary>
    public partial class RatingObject : BaseObjects
    {
        public RatingObject() : base(null, null) { }
    }

    /// <summary>An overall rating class (RATING_OVERALL).</summary>
    public partial class RatingOverall : BaseObjects
    {
        public RatingOverall() : base(null, null) { }
    }

    /// <summary>A rating parameter (RATING_PARAM).</summary>
    public partial class RatingParam : BaseObjects
    {
        public RatingParam() : base(null, null) { }
    }

    /// <summary>A change log entry of a catalog (CATLOG).</summary>
    public partial class CatLog : BaseObjects
    {
        public CatLog() : base(null, null) { }
    }
}
