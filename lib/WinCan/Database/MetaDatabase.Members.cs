/*
 * Reads the version history of a meta database and creates or finds its operators and equipment,
 * wrapping the raw entity records in business objects bound to this database.
 */
using System;
using System.Linq;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.Database
{
    public partial class MetaDatabase
    {
        public MetaVers Version()
        {
            // Sorting by VER_Date descending and taking one row gives the latest version; an empty
            // version table yields null.
            METAVER v = Query<METAVER>(null, "VER_Date DESC", 0, 1).FirstOrDefault();
            return v == null ? null : new MetaVers(this, v);
        }

        /// <summary>The identifier of this database, given when it was created.</summary>
        public Guid OriginGUID()
        {
            // Ascending order picks the earliest version row instead, and Guid.Empty is returned
            // when no row exists.
            METAVER v = Query<METAVER>(null, "VER_Date", 0, 1).FirstOrDefault();
            return v == null ? Guid.Empty : v.VER_PK;
        }

        /// <summary>A new operator (surveyor) of the project (key, name, short name, role, rights).</summary>
        public _Operator NewOperator(string key, string name, string shortName, string role, string rights, bool insert)
        {
            // The record gets a fresh key; without insert it lives only in the returned wrapper.
            _Operator op = new _Operator(this, new OPERATOR { OP_PK = Guid.NewGuid(), OP_Key = key, OP_Name = name, OP_ShortName = shortName, OP_Role = role, OP_Rights = rights });
            if (insert) Insert(op);
            return op;
        }

        public Equipment FindEquipmentByPK(Guid pk)
        {
            EQUIPMENT e = FindBy<EQUIPMENT>("EQ_PK", pk);
            return e == null ? null : new Equipment(this, e);
        }
    }
}
