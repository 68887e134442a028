/*
 * A typed DataSet holds a family tree in three tables: persons, relative bindings between two
 * person ids, and named settings. Each nested table class builds its columns in its constructor
 * through the shared column helper. Each one also overrides NewRowFromBuilder and GetRowType, so
 * every row it creates is of its own row class, whose properties cast the stored cell to the
 * column type. The DataSet constructor creates the tables, adds them to Tables, and only then adds
 * the relation joining Relatives.PersonRelativeId to Person.PersonId.
 */
using System;
using System.Data;

namespace Sugupuu
{
    /// <summary>
    /// The open tree: Person, Relatives (two rows a bind, one each way) and Config (name, value,
    /// type and list index of a setting). Empty texts and DateTime.MinValue mean "no value".
    /// </summary>
    public class SuguPuuDataSet : DataSet
    {
        /// <summary>
        /// Each property is assigned once in the constructor and holds the same instance added to
        /// Tables, so a lookup by table name and the property reach one table.
        /// </summary>
        public PersonDataTable Person { get; private set; }
        public RelativesDataTable Relatives { get; private set; }
        public ConfigDataTable Config { get; private set; }

        public SuguPuuDataSet()
        {
            DataSetName = "SuguPuuDataSet";
            Person = new PersonDataTable();
            Relatives = new RelativesDataTable();
            Config = new ConfigDataTable();
            // The tables must be in Tables before the relation below is added, since a
            // DataRelation whose columns belong to tables outside this DataSet is refused with an
            // exception.
            Tables.Add(Person);
            Tables.Add(Relatives);
            Tables.Add(Config);
            // The relative's Name, Birth and Gender are read through this relation. It creates no
            // foreign key, so a tree written with its schema reads back under Mono too.
            Relations.Add(new DataRelation("Person_Relatives", Person.Columns["PersonId"], Relatives.Columns["PersonRelativeId"], false));
        }

        /// <summary>
        /// Adds a column and returns it so the caller can set more properties on it. A null
        /// defaultValue leaves the column's default at DBNull, which is how PersonId, RootPId and
        /// every Relatives column start on a new row. The typed getters for those columns cast
        /// straight to int, so reading one before it is set throws InvalidCastException.
        /// </summary>
        private static DataColumn column(DataTable table, string name, Type type, object defaultValue)
        {
            DataColumn col = table.Columns.Add(name, type);
            if (defaultValue != null) col.DefaultValue = defaultValue;
            return col;
        }

        /// <summary>
        /// TypedTableBase&lt;PersonRow&gt; lets LINQ run straight on the table with PersonRow
        /// elements, as the tests' Person.Single(...) calls do.
        /// </summary>
        public class PersonDataTable : TypedTableBase<PersonRow>
        {
            public PersonDataTable()
            {
                TableName = "Person";
                DataColumn id = column(this, "PersonId", typeof(int), null);
                // With seed 1 and step 1, the first row added to an empty table gets PersonId 1,
                // the next 2, and so on; the merge test in FileTests relies on this when it writes
                // Relatives rows for ids 1 and 2 by hand.
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                id.AutoIncrementStep = 1;
                id.AllowDBNull = false;
                // The primary key makes PersonId unique and non-null, so Rows.Add with a duplicate
                // id throws ConstraintException.
                PrimaryKey = new[] { id };
                foreach (string name in new[] { "Name", "NameKey", "Gender", "Code", "Mobile", "Phone", "Address", "Email", "RootRelation", "RelationsKey" })
                    column(this, name, typeof(string), "");
                foreach (string name in new[] { "Birth", "Death", "Marriage", "ControlDate" })
                    column(this, name, typeof(DateTime), DateTime.MinValue);
                // RootPId gets no default, so it stays DBNull until set; check IsRootPIdNull
                // before reading RootPId.
                column(this, "RootPId", typeof(int), null);
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below returns a PersonRow; the row stays
            /// detached until passed to Rows.Add, as this table has no add method of its own.
            /// </summary>
            public PersonRow NewPersonRow() => (PersonRow)NewRow();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PersonRow(builder);
            protected override Type GetRowType() => typeof(PersonRow);
        }

        public class PersonRow : DataRow
        {
            internal PersonRow(DataRowBuilder builder) : base(builder) { }

            public int PersonId { get => (int)this["PersonId"]; set => this["PersonId"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string NameKey { get => (string)this["NameKey"]; set => this["NameKey"] = value; }
            public string Gender { get => (string)this["Gender"]; set => this["Gender"] = value; }
            public string Code { get => (string)this["Code"]; set => this["Code"] = value; }
            public string Mobile { get => (string)this["Mobile"]; set => this["Mobile"] = value; }
            public string Phone { get => (string)this["Phone"]; set => this["Phone"] = value; }
            public string Address { get => (string)this["Address"]; set => this["Address"] = value; }
            public string Email { get => (string)this["Email"]; set => this["Email"] = value; }
            public string RootRelation { get => (string)this["RootRelation"]; set => this["RootRelation"] = value; }
            public string RelationsKey { get => (string)this["RelationsKey"]; set => this["RelationsKey"] = value; }
            public DateTime Birth { get => (DateTime)this["Birth"]; set => this["Birth"] = value; }
            public DateTime Death { get => (DateTime)this["Death"]; set => this["Death"] = value; }
            public DateTime Marriage { get => (DateTime)this["Marriage"]; set => this["Marriage"] = value; }
            public DateTime ControlDate { get => (DateTime)this["ControlDate"]; set => this["ControlDate"] = value; }
            public int RootPId { get => (int)this["RootPId"]; set => this["RootPId"] = value; }

            /// <summary>
            /// The date columns default to DateTime.MinValue, so on a new row these report false;
            /// they turn true only where DBNull was stored in the cell.
            /// </summary>
            public bool IsDeathNull() => IsNull("Death");
            public bool IsMarriageNull() => IsNull("Marriage");
            public bool IsControlDateNull() => IsNull("ControlDate");
            public bool IsRootPIdNull() => IsNull("RootPId");
        }

        public class RelativesDataTable : TypedTableBase<RelativesRow>
        {
            public RelativesDataTable()
            {
                TableName = "Relatives";
                // Three int columns with no default and no key: duplicate rows are accepted, and
                // the relation in the DataSet constructor enforces no match with an existing
                // person.
                foreach (string name in new[] { "PersonId", "PersonRelativeId", "RelativeType" })
                    column(this, name, typeof(int), null);
            }

            public RelativesRow NewRelativesRow() => (RelativesRow)NewRow();
            public void AddRelativesRow(RelativesRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RelativesRow(builder);
            protected override Type GetRowType() => typeof(RelativesRow);
        }

        public class RelativesRow : DataRow
        {
            internal RelativesRow(DataRowBuilder builder) : base(builder) { }

            public int PersonId { get => (int)this["PersonId"]; set => this["PersonId"] = value; }
            public int PersonRelativeId { get => (int)this["PersonRelativeId"]; set => this["PersonRelativeId"] = value; }
            public int RelativeType { get => (int)this["RelativeType"]; set => this["RelativeType"] = value; }
        }

        public class ConfigDataTable : TypedTableBase<ConfigRow>
        {
            public ConfigDataTable()
            {
                TableName = "Config";
                foreach (string name in new[] { "Name", "Value", "Type" })
                    column(this, name, typeof(string), "");
                // Index defaults to 0 while Name, Value and Type default to empty strings, so
                // every property of a new ConfigRow reads without a cast failure.
                column(this, "Index", typeof(int), 0);
            }

            public ConfigRow NewConfigRow() => (ConfigRow)NewRow();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ConfigRow(builder);
            protected override Type GetRowType() => typeof(ConfigRow);
        }

        public class ConfigRow : DataRow
        {
            internal ConfigRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string Value { get => (string)this["Value"]; set => this["Value"] = value; }
            public string Type { get => (string)this["Type"]; set => this["Type"] = value; }
            public int Index { get => (int)this["Index"]; set => this["Index"] = value; }
        }
    }
}
