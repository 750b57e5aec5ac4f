#!/usr/bin/env python3
# Generates the entity model of lib/WinCan/Data/EF (one C# class per table, Relationships.cs, EntityContext.Sets.cs,
# Model.csdl/.ssdl/.msl) and the schema SQL of lib/WinCan/Database/Schema from model.txt. Run: python3 gen.py
# (retype.py ENT.COL=type changes a column type in model.txt; * for every table with that column).
import re, os, sys
LIB = os.path.abspath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '..', '..'))
EFDIR = LIB + '/WinCan/Data/EF'
SQLDIR = LIB + '/WinCan/Database/Schema'
NS = 'WCModel'

entities = {}   # name -> (db, [(col, ctype)])
order = []
assocs = []     # (principal, dependent, fk)
aliases = {}    # entity -> [(alias, column)]

def guess(col):
    c = col
    u = c.upper()
    if u.endswith('_PK'): return 'Guid!'
    if u.endswith('_FK'): return 'Guid!'
    if u.endswith('_REF') or u.endswith('_GUID') or u == 'TD_UID' : return 'Guid?'
    if re.search(r'_(Deleted|Date|StartDate|RateDate|StartTime|LastUsed|CreationDate|LastProcess|ValuationDate)$', c): return 'DateTime?'
    if re.search(r'_(Is[A-Z]\w*|Visible|GlobalVisible|WebVisible|Mandatory|Encrypted|Installed|Allow\w+|ReverseInsp|RateManual|IsPrimaryKey|IsDefault|Exit|Modified|Cleaned|AtJoint|Abandoned|Combined|Completed|OpenContDefect|Clip|LaserScan|Scan)$', c): return 'bool?'
    if re.search(r'_(SortOrder|No|Count|Status|ClockPos\d|ClockPosition|CodeTypeFlags|FlowDir|InspectionDir|Authentication|RingCount|Precision|DataSourceType|Type|DefectCount|InsertType|Group_No|Steps)$', c): return 'int?'
    if re.search(r'_(Length|Size\d|Distance|DistanceToGo|Depth|DepthTo|DepthToInvert|Height|X|Y|Z|Q\d_Value|U\d_Value|O\d_Value|JointAngle|Declination|InspectedLength|Drop|RateValue|BendClkH|Grade[HOS]|Score[HOS]|HighestGrade|ContDefectLength|RangeFrom|RangeTo|NodeEntryZeroPoint|NodeObsZeroPoint|TimeCtr)$', c): return 'decimal?'
    return 'string'

for line in open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'model.txt')):
    line = line.split('#')[0].strip()
    if not line: continue
    if line.startswith('assoc '):
        p = line.split()
        assocs.append((p[1], p[2], p[3], p[4] if len(p) > 4 else None))
        continue
    head, cols = line.split(':', 1)
    name, db = head.split()
    cl = []
    for tok in cols.split():
        if '=' in tok:
            a, tgt = tok.split('=', 1)
            aliases.setdefault(name, []).append((a, tgt))
            continue
        if ':' in tok:
            n, t = tok.split(':', 1)
        else:
            n, t = tok, guess(tok)
        cl.append((n, t))
    entities[name] = (db, cl)
    order.append(name)

# C# type, EDM type, store type, nullable
def types(t):
    nullable = not t.endswith('!') and (t.endswith('?') or t in ('string', 'byte[]'))
    base = t.rstrip('!?')
    m = {
        'Guid': ('Guid', 'uniqueidentifier', 'uniqueidentifier COLLATE NOCASE'),
        'string': ('String', 'nvarchar', 'nvarchar(4000) COLLATE NOCASE'),
        'text': ('String', 'ntext', 'ntext COLLATE NOCASE'),
        'int': ('Int32', 'int', 'int'),
        'short': ('Int16', 'smallint', 'smallint'),
        'long': ('Int64', 'bigint', 'bigint'),
        'byte': ('Byte', 'tinyint', 'tinyint'),
        'bool': ('Boolean', 'bit', 'bit'),
        'DateTime': ('DateTime', 'datetime', 'datetime'),
        'decimal': ('Decimal', 'numeric', 'numeric(18,4)'),
        'double': ('Double', 'float', 'float'),
        'float': ('Single', 'real', 'real'),
        'byte[]': ('Binary', 'image', 'image'),
    }[base]
    cs = 'string' if base in ('string', 'text') else base
    if nullable and cs not in ('string', 'byte[]'): cs += '?'
    return cs, m[0], m[1], m[2], nullable

def keyof(e): return entities[e][1][0][0]

def assoc_name(p, d, fk, nav): return 'FK_%s_%s' % (d, p)

def coltype(e, c):
    for n, t in entities[e][1]:
        if n == c: return t
    raise Exception('no column %s.%s' % (e, c))

# navigation lists
navs = {e: [] for e in order}  # (propname, assoc, fromrole, torole, target, many)
for p, d, fk, nav in assocs:
    a = assoc_name(p, d, fk, nav)
    navs[p].append((nav if nav else d, a, p, d, d, True))
    navs[d].append((nav if nav else p, a, d, p, p, False))

os.makedirs(EFDIR, exist_ok=True); os.makedirs(SQLDIR, exist_ok=True)

# ---- C# entity classes
for e in order:
    db, cols = entities[e]
    out = ['// Entity model (EF4, generated style): table %s.' % e,
           'using System;', 'using System.Data.Objects.DataClasses;', 'using System.Runtime.Serialization;', '',
           'namespace TORLATIX.WinCan.Data.EF', '{',
           '    [EdmEntityType(NamespaceName = "%s", Name = "%s")]' % (NS, e),
           '    [Serializable, DataContract(IsReference = true)]',
           '    public partial class %s : RecordBase_PK' % e, '    {']
    out.append('        public override Guid PrimaryKey { get { return %s; } set { %s = value; } }' % (cols[0][0], cols[0][0]))
    out.append('')
    for i, (n, t) in enumerate(cols):
        cs, edm, st, sql, nullable = types(t)
        key = 'true' if i == 0 else 'false'
        f = '_' + n
        out.append('        private %s %s;' % (cs, f))
        out.append('        [EdmScalarProperty(EntityKeyProperty = %s, IsNullable = %s), DataMember]' % (key, 'true' if nullable else 'false'))
        out.append('        public %s %s { get { return %s; } set { SetValue(ref %s, value, "%s"); } }' % (cs, n, f, f, n))
    for a, tgt in aliases.get(e, []):
        cs = [types(t)[0] for n, t in cols if n == tgt][0]
        out.append('')
        out.append('        /// <summary>Other name of %s (not a column of its own).</summary>' % tgt)
        out.append('        public %s %s { get { return %s; } set { %s = value; } }' % (cs, a, tgt, tgt))
    for prop, a, fr, to, target, many in navs[e]:
        out.append('')
        out.append('        [EdmRelationshipNavigationProperty("%s", "%s", "%s")]' % (NS, a, to))
        if many:
            out.append('        public EntityCollection<global::TORLATIX.WinCan.Data.EF.%s> %s' % (target, prop))
            out.append('        {')
            out.append('            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.%s>("%s.%s", "%s"); }' % (target, NS, a, to))
            out.append('            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.%s>("%s.%s", "%s", value); }' % (target, NS, a, to))
            out.append('        }')
        else:
            out.append('        public global::TORLATIX.WinCan.Data.EF.%s %s' % (target, prop))
            out.append('        {')
            out.append('            get { return %sReference.Value; }' % prop)
            out.append('            set { %sReference.Value = value; }' % prop)
            out.append('        }')
            out.append('')
            out.append('        public EntityReference<global::TORLATIX.WinCan.Data.EF.%s> %sReference' % (target, prop))
            out.append('        {')
            out.append('            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.%s>("%s.%s", "%s"); }' % (target, NS, a, to))
            out.append('            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.%s>("%s.%s", "%s", value); }' % (target, NS, a, to))
            out.append('        }')
    out += ['    }', '}', '']
    open(os.path.join(EFDIR, e + '.cs'), 'w').write('\n'.join(out))

# ---- relationships + context
rel = ['// Entity model (EF4, generated style): the relationships of the model.',
       'using System.Data.Metadata.Edm;', 'using System.Data.Objects.DataClasses;', '',
       '[assembly: EdmSchema]']
for p, d, fk, nav in assocs:
    a = assoc_name(p, d, fk, nav)
    pm = 'ZeroOrOne' if coltype(d, fk).endswith('?') else 'One'
    rel.append('[assembly: EdmRelationship("%s", "%s", "%s", RelationshipMultiplicity.%s, typeof(TORLATIX.WinCan.Data.EF.%s), "%s", RelationshipMultiplicity.Many, typeof(TORLATIX.WinCan.Data.EF.%s), true)]' % (NS, a, p, pm, p, d, d))
rel.append('')
open(os.path.join(EFDIR, 'Relationships.cs'), 'w').write('\n'.join(rel))

ctx = ['// Entity model (EF4, generated style): the object sets of the context.',
       'using System.Data.Objects;', '', 'namespace TORLATIX.WinCan.Data.EF', '{', '    public partial class EntityContext', '    {']
for e in order:
    ctx.append('        private ObjectSet<%s> _%s;' % (e, e))
    ctx.append('        public ObjectSet<%s> %s { get { return _%s ?? (_%s = CreateObjectSet<%s>("%s")); } }' % (e, e, e, e, e, e))
ctx += ['    }', '}', '']
open(os.path.join(EFDIR, 'EntityContext.Sets.cs'), 'w').write('\n'.join(ctx))

# ---- csdl
x = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Schema Namespace="%s" Alias="Self" xmlns:annotation="http://schemas.microsoft.com/ado/2009/02/edm/annotation" xmlns="http://schemas.microsoft.com/ado/2008/09/edm">' % NS,
     '  <EntityContainer Name="Entity" annotation:LazyLoadingEnabled="false">']
for e in order: x.append('    <EntitySet Name="%s" EntityType="%s.%s" />' % (e, NS, e))
for p, d, fk, nav in assocs:
    a = assoc_name(p, d, fk, nav)
    x.append('    <AssociationSet Name="%s" Association="%s.%s"><End Role="%s" EntitySet="%s" /><End Role="%s" EntitySet="%s" /></AssociationSet>' % (a, NS, a, p, p, d, d))
x.append('  </EntityContainer>')
for e in order:
    db, cols = entities[e]
    x.append('  <EntityType Name="%s">' % e)
    x.append('    <Key><PropertyRef Name="%s" /></Key>' % cols[0][0])
    for n, t in cols:
        cs, edm, st, sql, nullable = types(t)
        facets = ''
        if edm == 'Decimal': facets = ' Precision="18" Scale="4"'
        if edm == 'String': facets = ' MaxLength="4000"' if st == 'nvarchar' else ' MaxLength="Max"'
        x.append('    <Property Name="%s" Type="%s" Nullable="%s"%s />' % (n, edm, 'true' if nullable else 'false', facets))
    for prop, a, fr, to, target, many in navs[e]:
        x.append('    <NavigationProperty Name="%s" Relationship="%s.%s" FromRole="%s" ToRole="%s" />' % (prop, NS, a, fr, to))
    x.append('  </EntityType>')
for p, d, fk, nav in assocs:
    a = assoc_name(p, d, fk, nav)
    pm = '0..1' if coltype(d, fk).endswith('?') else '1'
    x.append('  <Association Name="%s">' % a)
    x.append('    <End Role="%s" Type="%s.%s" Multiplicity="%s" />' % (p, NS, p, pm))
    x.append('    <End Role="%s" Type="%s.%s" Multiplicity="*" />' % (d, NS, d))
    x.append('    <ReferentialConstraint><Principal Role="%s"><PropertyRef Name="%s" /></Principal><Dependent Role="%s"><PropertyRef Name="%s" /></Dependent></ReferentialConstraint>' % (p, keyof(p), d, fk))
    x.append('  </Association>')
x.append('</Schema>')
open(os.path.join(EFDIR, 'Model.csdl'), 'w').write('\n'.join(x) + '\n')

# ---- ssdl
x = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Schema Namespace="%s.Store" Alias="Self" Provider="System.Data.SqlServerCe.4.0" ProviderManifestToken="4.0" xmlns:store="http://schemas.microsoft.com/ado/2007/12/edm/EntityStoreSchemaGenerator" xmlns="http://schemas.microsoft.com/ado/2009/02/edm/ssdl">' % NS,
     '  <EntityContainer Name="%sStoreContainer">' % NS]
for e in order: x.append('    <EntitySet Name="%s" EntityType="%s.Store.%s" store:Type="Tables" />' % (e, NS, e))
x.append('  </EntityContainer>')
for e in order:
    db, cols = entities[e]
    x.append('  <EntityType Name="%s">' % e)
    x.append('    <Key><PropertyRef Name="%s" /></Key>' % cols[0][0])
    for n, t in cols:
        cs, edm, st, sql, nullable = types(t)
        facets = ''
        if st == 'numeric': facets = ' Precision="18" Scale="4"'
        if st == 'nvarchar': facets = ' MaxLength="4000"'
        x.append('    <Property Name="%s" Type="%s" Nullable="%s"%s />' % (n, st, 'true' if nullable else 'false', facets))
    x.append('  </EntityType>')
x.append('</Schema>')
open(os.path.join(EFDIR, 'Model.ssdl'), 'w').write('\n'.join(x) + '\n')

# ---- msl
x = ['<?xml version="1.0" encoding="utf-8"?>',
     '<Mapping Space="C-S" xmlns="http://schemas.microsoft.com/ado/2008/09/mapping/cs">',
     '  <EntityContainerMapping StorageEntityContainer="%sStoreContainer" CdmEntityContainer="Entity">' % NS]
for e in order:
    x.append('    <EntitySetMapping Name="%s"><EntityTypeMapping TypeName="%s.%s"><MappingFragment StoreEntitySet="%s">' % (e, NS, e, e))
    for n, t in entities[e][1]:
        x.append('      <ScalarProperty Name="%s" ColumnName="%s" />' % (n, n))
    x.append('    </MappingFragment></EntityTypeMapping></EntitySetMapping>')
x += ['  </EntityContainerMapping>', '</Mapping>']
open(os.path.join(EFDIR, 'Model.msl'), 'w').write('\n'.join(x) + '\n')

# ---- schema SQL per database
files = {'user': 'Project.sql', 'sys': 'System.sql', 'meta': 'Meta.sql', 'cat': 'Catalog.sql'}
titles = {'user': 'project (user)', 'sys': 'system', 'meta': 'meta', 'cat': 'catalog'}
extra = {}
for f in ['user', 'sys', 'meta', 'cat']:
    p = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'extra-%s.sqlpart' % f)
    extra[f] = open(p).read() if os.path.exists(p) else ''
for db, fn in files.items():
    s = ['-- Schema of the %s database (SQLite, SQL Server Compact type names). Statements end with ";" on its own line end.' % titles[db]]
    for e in order:
        if db not in entities[e][0].split(','): continue
        cols = entities[e][1]
        lines = []
        for i, (n, t) in enumerate(cols):
            cs, edm, st, sql, nullable = types(t)
            lines.append('  [%s] %s%s%s' % (n, sql, ' NOT NULL PRIMARY KEY' if i == 0 else '', '' if nullable or i == 0 else ' NOT NULL'))
        s.append('CREATE TABLE [%s] (\n%s\n);' % (e, ',\n'.join(lines)))
    for p, d, fk, nav in assocs:
        if db in entities[d][0].split(','):
            s.append('CREATE INDEX [IX_%s_%s] ON [%s] ([%s]);' % (d, fk, d, fk))
    s.append(extra[db])
    open(os.path.join(SQLDIR, fn), 'w').write('\n'.join(s).rstrip() + '\n')
print('entities', len(order), 'assocs', len(assocs))
