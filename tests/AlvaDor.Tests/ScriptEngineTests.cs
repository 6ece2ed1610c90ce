/*
 * Runs short scripts through the engine against a small in-memory data source and checks the
 * variables each run assigns. The scripts cover branches, string, date, number and boolean
 * functions, operators, lookup tables, radio buttons and calls into .NET. Formdaten answers data
 * requests from a field dictionary and a two-row fuel table. Its Handler answers [LOOKUP.…]
 * references from the row the engine set as the lookup. Other members throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorleVel;
using ScriptEngine;
using ScriptEngine.FunctionHandlers;
using Xunit;

namespace AlvaDor.Tests
{
    // The script engine of the finding forms, run as the form parsers run it:
    // new ScriptExecuter(data, new FunctionHolder(data)).Execute(script, caller), on a device in de-AT.
    public class ScriptEngineTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so fields set in one test are not seen by another.
        /// </summary>
        private readonly Formdaten data = new Formdaten();

        private Dictionary<string, object> Run(string script)
        {
            // The culture is switched only around Execute and restored in finally, even when the
            // script throws. The de-AT decimal comma and date format show up in the results.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-AT");
            try
            {
                // Returns the variables the script assigned, keyed by name; no caller is passed.
                return new ScriptExecuter(data, new FunctionHolder(data)).Execute(script, null);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IfElseBranchesAndNestedBlocks()
        {
            // EQUALS holds, so R is then and the inner GREATER(2, 3) fails, giving inner else.
            // SMALLER(3, 2) fails, giving else. T shows that parsing goes on after the last block.
            var r = Run(@"
                IF(EQUALS('x', 'x')) {
                    R = 'then';
                    IF(GREATER(2, 3)) { N = 'inner then'; } ELSE() { N = 'inner else'; }
                } ELSE() { R = 'else'; }
                IF(SMALLER(3, 2)) { S = 'then'; } ELSE() { S = 'else'; }
                T = 'after';");

            Assert.Equal(("then", "inner else", "else", "after"), (r["R"], r["N"], r["S"], r["T"]));
        }

        [Fact]
        public void AConditionOnAFieldWithIfInItsNameTakesTheWholeCondition()
        {
            // The literal Unterschrift contains the letters "if", yet the condition must still be
            // read as a whole.
            var r = Run("IF(EQUALS('Unterschrift', 'Unterschrift')) { U = 'ja'; } ELSE() { U = 'nein'; }");

            Assert.Equal("ja", r["U"]);
        }

        [Fact]
        public void StringFunctions()
        {
            // STRINGTOSIZE cuts ABCDEF to 4 characters and pads AB with two spaces to 4. COUNT
            // returns its number of arguments as the int 3.
            var r = Run("S = CONCATINATE('Kamin', ' ', TRIM('  3a  ')); V = 'Fang ' || 'West'; Z = STRINGTOSIZE('ABCDEF', 4); P = STRINGTOSIZE('AB', 4); C = COUNT('a', 'b', 'c');");

            Assert.Equal(("Kamin 3a", "Fang West", "ABCD", "AB  ", 3), (r["S"], r["V"], r["Z"], r["P"], r["C"]));
        }

        [Fact]
        public void DateFunctionsFormatForTheForm()
        {
            // Text that is not a date comes back from DATE unchanged.
            var r = Run("D = DATE('15.03.2024 08:05'); T = TIME('15.03.2024 08:05'); X = DATE('kein Datum');");

            Assert.Equal(("15.03.2024", "08:05", "kein Datum"), (r["D"], r["T"], r["X"]));
        }

        [Fact]
        public void DoubleArithmeticAndRounding()
        {
            // Results are doubles: 7 / 2 is 3.5 and MEAN is (2 + 4 + 9) / 3 = 5. DOUBLE(3.14159,
            // 2) returns the string 3,14 with the de-AT comma.
            var r = Run("P = 2.5 * 4; S = 10 - 4; Q = 7 / 2; M = MEAN(2, 4, 9); R = DOUBLE(3.14159, 2);");

            Assert.Equal((10.0, 6.0, 3.5, 5.0, "3,14"), (r["P"], r["S"], r["Q"], r["M"], r["R"]));
        }

        [Fact]
        public void BooleanFunctions()
        {
            // NOTNULL(NULL()) is false. COALESCE returns its first non-null argument. LIKE treats
            // % as any remaining text.
            var r = Run("A = AND(TRUE(), NOT(FALSE())); O = OR(FALSE(), 1 < 2); N = NOTNULL(NULL()); C = COALESCE(NULL(), 'Rauchfang'); L = LIKE('Kamin 12', 'Kamin%'); E = NOTEQUALS('a', 'b');");

            Assert.Equal((true, true, false, "Rauchfang", true, true), (r["A"], r["O"], r["N"], r["C"], r["L"], r["E"]));
        }

        [Fact]
        public void LogicalOperatorsAndAnAssignedComparison()
        {
            // Comparisons give booleans that && and ^^ combine. With 1 > 2 false and 2 > 1 true,
            // ^^ gives true.
            var r = Run("A = 1 < 2 && 3 > 2; O = 1 > 2 ^^ 2 > 1; G = 'Gas' == 'Gas'; U = 'Gas' != 'Öl'; K = 2 <= 2; M = 1 >= 2;");

            Assert.Equal((true, true, true, true, true, false), (r["A"], r["O"], r["G"], r["U"], r["K"], r["M"]));
        }

        [Fact]
        public void ComboboxFillsItemsFromTheLookupTable()
        {
            // LOOKUPVALUE reads the table given for LOOKUPTABLE and makes one DataItem per row,
            // its text being the two referenced columns joined by a space. TABLEWITHCONDITION
            // hands ID>1 to the filtered GetTable, which leaves only Öl.
            var r = Run("ITEMS = LOOKUPVALUE('[LOOKUP.NAME]', '[LOOKUP.EINHEIT]'); I = SELECT('2', '[ID]'); K = TABLEWITHCONDITION('BRENNSTOFF', 'ID>1');");

            var items = Assert.IsType<List<DataItem>>(r["ITEMS"]);
            Assert.Equal(new[] { "Gas m³", "Öl l" }, items.Select(i => i.Text));
            Assert.Equal(new object[] { 1, 2 }, items.Select(i => i.Data));
            Assert.Equal(1, r["I"]);
            Assert.Equal("Öl", ((IRec)Assert.Single((IList)r["K"])).GetValueIC("NAME"));
        }

        [Fact]
        public void RadiobuttonFillAndWriteback()
        {
            // HEIZUNG must be set before the run. RBTWRITEBACK checks it against Gas and Öl and
            // returns booleans, while RBTFILL returns the strings TRUE or FALSE.
            data.Felder["HEIZUNG"] = "Gas";
            var r = Run("F1 = RBTFILL('B', 'A', 'C'); F2 = RBTFILL('A', 'C', 'A'); W1 = RBTWRITEBACK('HEIZUNG', 'Gas'); W2 = RBTWRITEBACK('HEIZUNG', 'Öl');");

            Assert.Equal(("TRUE", "FALSE", true, false), (r["F1"], r["F2"], r["W1"], r["W2"]));
        }

        [Fact]
        public void SystemFunctionsCallDotNetAndLorleVel()
        {
            // The C#. prefix calls a static method by its full name, and plain System names reach
            // .NET members. Max comes back as the double 5.
            var r = Run("P = C#.LorleVel.MhFunctions.ExtractFilePath('/daten/befund.pdf'); J = System.DateTime.Today.Year; X = System.Math.Max(2, 5);");

            Assert.Equal(("/daten", DateTime.Today.Year, 5.0), (r["P"], r["J"], r["X"]));
        }

        // Form data as a data modul gives it to the engine: fields, the lookup table "BRENNSTOFF",
        // and a handler for [field] references and the document functions.
        private class Formdaten : IScriptData
        {
            /// <summary>
            /// Public so a test can set fields before Run. GetFieldValue gives null for a name that
            /// is not here.
            /// </summary>
            public readonly Dictionary<string, object> Felder = new Dictionary<string, object>();
            /// <summary>
            /// Keys are uppercase because Satz uppercases every name it is asked for.
            /// </summary>
            private readonly List<IRec> brennstoff = new List<IRec>
            {
                new Satz { ["ID"] = 1, ["NAME"] = "Gas", ["EINHEIT"] = "m³" },
                new Satz { ["ID"] = 2, ["NAME"] = "Öl", ["EINHEIT"] = "l" },
            };
            /// <summary>
            /// The row the engine last passed to SetLookupTable; it is null until then. Handler
            /// reads [LOOKUP.…] columns from it.
            /// </summary>
            private IRec lookup;

            public IRec CurrentRecord { get; set; }
            public object ExchangeObject { get; set; }

            public void AddFunctionHandler(List<IScriptFunctionHandler> handlers) => handlers.Add(new Handler(this));
            public object GetFieldValue(string fieldName) => Felder.TryGetValue(fieldName, out var v) ? v : null;
            /// <summary>
            /// LOOKUPTABLE and BRENNSTOFF name the same list; any other name gives null.
            /// </summary>
            public object GetVarOrTable(string tableName) => tableName == "LOOKUPTABLE" ? brennstoff : null;
            public IList GetTable(string tableName) => tableName == "BRENNSTOFF" ? brennstoff : null;
            /// <summary>
            /// A row passes only if each condition is true for that row's value of the condition's
            /// column; an empty set of conditions keeps every row.
            /// </summary>
            public IList GetTable(string tableName, FilterConditions conditions) =>
                brennstoff.Where(rec => conditions.All(c => c.IsTrue(rec.GetValueIC(c.Name)))).ToList();
            public void SetLookupTable(IRec recs) => lookup = recs;
            public void SetTable(IRec recs) => CurrentRecord = recs;

            public void AddGlobal(string key, object global) => throw new NotSupportedException();
            public void AddProperty(string key, object value) => throw new NotSupportedException();
            public IList FillTable(string tableName, object[] parameter) => throw new NotSupportedException();
            public IRec GetCloneRecord(IRec rec) => throw new NotSupportedException();
            public int GetNewId() => throw new NotSupportedException();
            public IRec GetNewRecord(string tableName, string parameter) => throw new NotSupportedException();
            public object GetObject(int objectTyp, object[] param) => throw new NotSupportedException();
            public object GetSettings(string field) => throw new NotSupportedException();
            public IList GetSqlTable(string name, string sql) => throw new NotSupportedException();
            public object HandleAction(int actionid, object parameter) => throw new NotSupportedException();
            public void Prepare() => throw new NotSupportedException();
            public object RequestDefaults(IRec rec, string when) => throw new NotSupportedException();
            public void ShowMessage(string message, string caption) => throw new NotSupportedException();

            private class Handler : BaseFunctionHandler
            {
                public Handler(Formdaten data) : base(data) { }

                public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
                {
                    var daten = (Formdaten)Data;
                    // The switch tests the uppercased name, but the [LOOKUP. case tests the name
                    // as it was given.
                    result = function.ToUpper() switch
                    {
                        "GETDOCTYPE" => "PDF",
                        "DOCUMENTFIELD" => daten.GetFieldValue(parameter[0].ToString()),
                        _ when function.StartsWith("[LOOKUP.") => daten.lookup.GetValueIC(function.Between(".", "]")),
                        _ => null,
                    };
                    // A null result counts as unhandled, so a field with no value also reports
                    // false.
                    return result != null;
                }
            }
        }

        private class Satz : Dictionary<string, object>, IRec
        {
            /// <summary>
            /// Names are looked up uppercased; a missing column throws KeyNotFoundException.
            /// </summary>
            public object GetValueIC(string feld) => this[feld.ToUpper()];
            public object GetValidValue(string paramName) => GetValueIC(paramName);
            /// <summary>
            /// Stores under the uppercased name, adding or replacing, and always reports success.
            /// </summary>
            public bool SetValueIC<T>(T value, string paramName)
            {
                this[paramName.ToUpper()] = value;
                return true;
            }
        }
    }
}
