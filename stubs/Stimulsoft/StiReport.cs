// Plain stand-in for the commercial Stimulsoft report engine (not the real product);
// it holds only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Npgsql;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    /// <summary>
    /// A report: variables set through the indexer (kept across <see cref="Load"/>), and a template in the
    /// stand-in's plain XML format (a title, databases, data sources with SQL, and the variables to print).
    /// </summary>
    public class StiReport
    {
        private static readonly Regex SqlToken = new Regex(@"'[^']*'|""[^""]*""|--[^\n]*|/\*.*?\*/|@([\p{L}_][\p{L}\p{N}_]*)", RegexOptions.Singleline);

        private readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>(StringComparer.Ordinal);
        private string title = "";
        private List<SourceDef> sources = new List<SourceDef>();
        private List<VariableDef> variables = new List<VariableDef>();

        public StiReport() { }

        /// <summary>A report variable of any type; an unset one reads as null.</summary>
        public object this[string name]
        {
            get => values.TryGetValue(name, out var value) ? value : null;
            set => values[name] = value;
        }

        public StiDictionary Dictionary { get; private set; } = new StiDictionary();

        /// <summary>Reads a template; variables already set stay as they are.</summary>
        public void Load(string path)
        {
            // This stub accepts only its own plain XML with a <Report> root and throws otherwise.
            // Stimulsoft's Load instead reads its .mrt template format, whose root element is not
            // <Report>.
            var root = XDocument.Load(path).Root;
            if (root?.Name.LocalName != "Report") throw new InvalidDataException($"{path}: the root element must be <Report>.");
            var dictionary = new StiDictionary();
            foreach (var e in root.Elements("Database")) dictionary.Databases.Add(new StiSqlDatabase(Required(e, "Name")));
            var newSources = root.Elements("DataSource").Select(e => new SourceDef(
                Required(e, "Name"), Required(e, "Database"), (string)e.Attribute("Title") ?? Required(e, "Name"),
                (string)e.Element("Sql") ?? throw new InvalidDataException($"{path}: data source {Required(e, "Name")} has no <Sql>."),
                e.Elements("Column").Select(c => new ColumnDef(Required(c, "Name"), (string)c.Attribute("Title") ?? Required(c, "Name"))).ToList())).ToList();
            var unknown = newSources.FirstOrDefault(s => !dictionary.Databases.Contains(s.Database));
            if (unknown != null) throw new InvalidDataException($"{path}: data source {unknown.Name} names the undeclared database {unknown.Database}.");
            variables = root.Elements("Variable").Select(e => new VariableDef(Required(e, "Name"), (string)e.Attribute("Title") ?? Required(e, "Name"))).ToList();
            title = (string)root.Attribute("Title") ?? Path.GetFileNameWithoutExtension(path);
            sources = newSources;
            Dictionary = dictionary;
        }

        /// <summary>Runs every data source and gathers what the responses print.</summary>
        internal RenderedReport Render()
        {
            // Unlike Stimulsoft, whose public Render lays the report out into pages, this internal
            // Render returns only a title, formatted strings, table rows and images.
            string Caption(string name) => variables.FirstOrDefault(v => v.Name == name)?.Title ?? name;
            return new RenderedReport(title,
                variables.Where(v => !(this[v.Name] is Image)).Select(v => (v.Title, Format(this[v.Name], false))).ToList(),
                sources.Select(Run).ToList(),
                values.Where(kv => kv.Value is Image).Select(kv => (Caption(kv.Key), (Image)kv.Value)).ToList());
        }

        private RenderedTable Run(SourceDef source)
        {
            var database = (StiSqlDatabase)Dictionary.Databases[source.Database];
            if (string.IsNullOrEmpty(database.ConnectionString)) throw new InvalidOperationException($"Database {source.Database} has no ConnectionString.");
            using var connection = new NpgsqlConnection(database.ConnectionString);
            connection.Open();
            using var command = new NpgsqlCommand(source.Sql, connection);
            foreach (var name in SqlToken.Matches(source.Sql).Where(m => m.Groups[1].Success).Select(m => m.Groups[1].Value).Distinct())
                command.Parameters.Add(new NpgsqlParameter(name, ParameterValue(this[name])));
            using var reader = command.ExecuteReader();
            var ordinals = source.Columns.Count == 0 ? Enumerable.Range(0, reader.FieldCount).ToArray() : source.Columns.Select(c => reader.GetOrdinal(c.Name)).ToArray();
            var headers = source.Columns.Count == 0 ? ordinals.Select(reader.GetName).ToArray() : source.Columns.Select(c => c.Title).ToArray();
            var rows = new List<string[]>();
            while (reader.Read()) rows.Add(ordinals.Select(i => Format(reader.GetValue(i), true)).ToArray());
            return new RenderedTable(source.Title, headers, rows);
        }

        private static object ParameterValue(object value) =>
            value == null || value is Image ? DBNull.Value : value is Enum || value is char ? value.ToString() : value;

        private static string Format(object value, bool withTime) => value switch
        {
            null or DBNull => "",
            DateTime d => d.ToString(withTime && d.TimeOfDay != TimeSpan.Zero ? "yyyy/MM/dd HH:mm:ss" : "yyyy/MM/dd", CultureInfo.InvariantCulture),
            Array a => string.Join(", ", a.Cast<object>().Select(x => Format(x, withTime))),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString(),
        };

        private static string Required(XElement e, string attribute) =>
            (string)e.Attribute(attribute) ?? throw new InvalidDataException($"<{e.Name.LocalName}> needs a {attribute} attribute.");

        private sealed record SourceDef(string Name, string Database, string Title, string Sql, List<ColumnDef> Columns);
        private sealed record ColumnDef(string Name, string Title);
        private sealed record VariableDef(string Name, string Title);
    }

    internal sealed record RenderedTable(string Title, string[] Headers, List<string[]> Rows);

    internal sealed record RenderedReport(string Title, List<(string Caption, string Value)> Variables, List<RenderedTable> Tables, List<(string Caption, Image Image)> Images);
}
