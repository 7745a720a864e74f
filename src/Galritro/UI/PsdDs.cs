/*
 * Builds a typed DataSet by hand from four tables: General, Input, RicCodes and PagerType. The
 * constructor registers each table under the name its base constructor passes, and the matching
 * property looks up that same string and casts it. Each table with a typed row class overrides
 * NewRowFromBuilder, so NewRow returns that class and the Add methods and indexers can cast to it.
 * Add methods fill a row through ItemArray in column order and append it, and the typed row
 * properties read and write the same columns by name.
 */
using System.Data;

namespace Galritro.UI {
    /// <summary>
    /// The data set of a 12-86 PSD: general settings, the five buttons (inputs),
    /// the 12-86-5500's RIC codes and the pager types a button can take.
    /// </summary>
    public class PsdDs : DataSet {
        #region Constructor

        /// <summary>
        /// The order here only sets each table's position in Tables. The properties below find
        /// tables by name, so a table added under another name would make its property return null.
        /// </summary>
        public PsdDs() {
            DataSetName = "PsdDs";
            Tables.Add(new GeneralDataTable());
            Tables.Add(new InputDataTable());
            Tables.Add(new RicCodesDataTable());
            Tables.Add(new PagerTypeDataTable());
        }

        #endregion

        #region Properties

        public GeneralDataTable General {
            get { return (GeneralDataTable)Tables["General"]; }
        }

        public InputDataTable Input {
            get { return (InputDataTable)Tables["Input"]; }
        }

        public RicCodesDataTable RicCodes {
            get { return (RicCodesDataTable)Tables["RicCodes"]; }
        }

        public PagerTypeDataTable PagerType {
            get { return (PagerTypeDataTable)Tables["PagerType"]; }
        }

        #endregion

        #region Tables

        public class GeneralDataTable : DataTable {
            /// <summary>
            /// Column order matters: AddGeneralRow's ItemArray lists its values in exactly this
            /// order, and GeneralColumns names the same six columns in the same order.
            /// </summary>
            public GeneralDataTable() : base("General") {
                Columns.Add("Frequency", typeof(string));
                Columns.Add("FrequencyBlock", typeof(string));
                Columns.Add("ProductID", typeof(string));
                Columns.Add("UnitID", typeof(string));
                Columns.Add("PagerType", typeof(int));
                Columns.Add("OutputDefaultVal", typeof(int));
            }

            /// <summary>
            /// The index is zero-based into Rows, and an index past the last row throws
            /// IndexOutOfRangeException rather than returning null.
            /// </summary>
            public GeneralRow this[int index] {
                get { return (GeneralRow)Rows[index]; }
            }

            public GeneralRow AddGeneralRow(string frequency, string frequencyBlock, string productID, string unitID, int pagerType, int outputDefaultVal) {
                var row = (GeneralRow)NewRow();
                // The array must give one value per column in the declared order. ItemArray
                // rejects an array longer than the six columns.
                row.ItemArray = new object[] { frequency, frequencyBlock, productID, unitID, pagerType, outputDefaultVal };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Without this override NewRow would build a plain DataRow, and the casts to
            /// GeneralRow in AddGeneralRow and the indexer would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new GeneralRow(builder);
            }
        }

        public class InputDataTable : DataTable {
            public InputDataTable() : base("Input") {
                // Id counts 1, 2, 3 in insertion order, so on a fresh table the first row gets Id
                // 1 while its index is 0.
                var id = Columns.Add("Id", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("BeepLevel", typeof(int));
                Columns.Add("RicCode", typeof(string));
                Columns.Add("Message", typeof(string));
                Columns.Add("IsOutput", typeof(bool));
                Columns.Add("PagerTypeFk", typeof(string));
            }

            public InputRow this[int index] {
                get { return (InputRow)Rows[index]; }
            }

            public InputRow AddInputRow(int beepLevel, string ricCode, string message, bool isOutput, string pagerTypeFk) {
                var row = (InputRow)NewRow();
                // A null in the Id slot tells ItemArray that no value is given, so the
                // auto-increment column fills it; for example, the third row added gets Id 3.
                row.ItemArray = new object[] { null, beepLevel, ricCode, message, isOutput, pagerTypeFk };
                Rows.Add(row);
                return row;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new InputRow(builder);
            }
        }

        public class RicCodesDataTable : DataTable {
            public RicCodesDataTable() : base("RicCodes") {
                // Like Input's Id, this starts at 1 and goes up by one per added row. Ric has no
                // uniqueness constraint, so the same code can be added twice.
                var id = Columns.Add("Id", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("Ric", typeof(string));
            }

            /// <summary>
            /// This is the number of rows, which includes rows marked deleted until their changes
            /// are accepted.
            /// </summary>
            public int Count {
                get { return Rows.Count; }
            }

            public RicCodesRow this[int index] {
                get { return (RicCodesRow)Rows[index]; }
            }

            public RicCodesRow AddRicCodesRow(string ric) {
                var row = (RicCodesRow)NewRow();
                // Only Ric is set; Id already took its next auto-increment value when NewRow built
                // the row.
                row.Ric = ric;
                Rows.Add(row);
                return row;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RicCodesRow(builder);
            }
        }

        public class PagerTypeDataTable : DataTable {
            public PagerTypeDataTable() : base("PagerType") {
                // Both columns are strings, and rows here are plain DataRow objects. Input's
                // PagerTypeFk holds values of this Id column, but no DataRelation ties the two, so
                // nothing checks that a key exists.
                Columns.Add("Id", typeof(string));
                Columns.Add("Type", typeof(string));
            }
        }

        #endregion

        #region Rows

        /// <summary>
        /// Each property casts the stored value, so a column holding DBNull makes its getter throw
        /// InvalidCastException. Test a possibly empty column first, as IsProductIDNull does for
        /// ProductID.
        /// </summary>
        public class GeneralRow : DataRow {
            internal GeneralRow(DataRowBuilder builder) : base(builder) {
            }

            public string Frequency {
                get { return (string)this["Frequency"]; }
                set { this["Frequency"] = value; }
            }

            public string FrequencyBlock {
                get { return (string)this["FrequencyBlock"]; }
                set { this["FrequencyBlock"] = value; }
            }

            public string ProductID {
                get { return (string)this["ProductID"]; }
                set { this["ProductID"] = value; }
            }

            public string UnitID {
                get { return (string)this["UnitID"]; }
                set { this["UnitID"] = value; }
            }

            /// <summary>
            /// PagerType here is an int, unlike Input's string PagerTypeFk.
            /// </summary>
            public int PagerType {
                get { return (int)this["PagerType"]; }
                set { this["PagerType"] = value; }
            }

            public int OutputDefaultVal {
                get { return (int)this["OutputDefaultVal"]; }
                set { this["OutputDefaultVal"] = value; }
            }

            /// <summary>
            /// True when ProductID holds DBNull, for example after AddGeneralRow was given null for
            /// productID.
            /// </summary>
            public bool IsProductIDNull() {
                return IsNull("ProductID");
            }
        }

        /// <summary>
        /// Typed access covers BeepLevel, RicCode, Message and PagerTypeFk; Id and IsOutput are
        /// reached by column name.
        /// </summary>
        public class InputRow : DataRow {
            internal InputRow(DataRowBuilder builder) : base(builder) {
            }

            public int BeepLevel {
                get { return (int)this["BeepLevel"]; }
                set { this["BeepLevel"] = value; }
            }

            public string RicCode {
                get { return (string)this["RicCode"]; }
                set { this["RicCode"] = value; }
            }

            public string Message {
                get { return (string)this["Message"]; }
                set { this["Message"] = value; }
            }

            public string PagerTypeFk {
                get { return (string)this["PagerTypeFk"]; }
                set { this["PagerTypeFk"] = value; }
            }
        }

        public class RicCodesRow : DataRow {
            internal RicCodesRow(DataRowBuilder builder) : base(builder) {
            }

            public string Ric {
                get { return (string)this["Ric"]; }
                set { this["Ric"] = value; }
            }
        }

        #endregion
    }
}
