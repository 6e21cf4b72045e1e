// Plain stand-in for the commercial Stimulsoft report engine (not the real product);
// it holds only the members the program calls.
using System;
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    /// <summary>The databases a loaded template names.</summary>
    public class StiDictionary
    {
        internal StiDictionary() { }

        public StiDatabaseCollection Databases { get; } = new StiDatabaseCollection();
    }

    public class StiDatabaseCollection
    {
        private readonly Dictionary<string, StiDatabase> byName = new Dictionary<string, StiDatabase>(StringComparer.Ordinal);

        internal StiDatabaseCollection() { }

        public StiDatabase this[string name] => byName.TryGetValue(name, out var database)
            ? database
            : throw new KeyNotFoundException($"The report template declares no <Database Name=\"{name}\" />.");

        internal bool Contains(string name) => byName.ContainsKey(name);

        internal void Add(StiDatabase database) => byName[database.Name] = database;
    }

    public class StiDatabase
    {
        internal StiDatabase(string name) { Name = name; }

        internal string Name { get; }
    }

    /// <summary>A PostgreSQL database, reached through Npgsql with <see cref="ConnectionString"/>.</summary>
    public class StiSqlDatabase : StiDatabase
    {
        internal StiSqlDatabase(string name) : base(name) { }

        public string ConnectionString { get; set; }
    }
}
