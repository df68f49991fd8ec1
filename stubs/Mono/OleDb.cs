// Stand-in for System.Data.OleDb, compiled into the plug-in on non-Windows builds: Mono's throws
// NotImplementedException everywhere, and its connection kills the process from its finalizer.
// It runs the plug-in's statements on the stand-in personal geodatabase named by the connection
// string's Data Source: GRANT on MSysObjects, SELECT of object names from MSysObjects with LIKE,
// and DROP TABLE. MSysObjects lists the geodatabase's datasets.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

namespace System.Data.OleDb
{
	internal class OleDbConnection
	{
		public string ConnectionString { get; set; }
		internal IWorkspace Workspace { get; private set; }

		public void Open()
		{
			Match source = Regex.Match(ConnectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
			if (!source.Success)
				throw new InvalidOperationException("The connection string names no Data Source.");
			Workspace = new AccessWorkspaceFactoryClass().OpenFromFile(source.Groups[1].Value, 0);
		}

		public void Close()
		{
			Workspace = null;
		}

		/// <summary>
		/// Every dataset, feature datasets' own included: the rows of MSysObjects.
		/// </summary>
		internal IEnumerable<IDataset> Objects()
		{
			IEnumDataset top = Workspace.get_Datasets(esriDatasetType.esriDTAny);
			for (IDataset dataset = top.Next(); dataset != null; dataset = top.Next())
			{
				yield return dataset;
				IEnumDataset subsets = dataset.Subsets;
				for (IDataset subset = subsets.Next(); subset != null; subset = subsets.Next())
					yield return subset;
			}
		}
	}

	internal class OleDbCommand
	{
		public OleDbConnection Connection { get; set; }
		public CommandType CommandType { get; set; }
		public string CommandText { get; set; }

		private OleDbConnection OpenConnection
		{
			get
			{
				if (Connection == null || Connection.Workspace == null)
					throw new InvalidOperationException("The connection is not open.");
				return Connection;
			}
		}

		public int ExecuteNonQuery()
		{
			Match grant = Regex.Match(CommandText, @"^\s*GRANT\s+SELECT\s+ON\s+TABLE\s+MSysObjects\s+TO\s+PUBLIC\s*$", RegexOptions.IgnoreCase);
			if (grant.Success)
			{
				OpenConnection.Objects().Count();
				return 0;
			}
			Match drop = Regex.Match(CommandText, @"^\s*DROP\s+TABLE\s+\[?([^\]]+?)\]?\s*$", RegexOptions.IgnoreCase);
			if (!drop.Success)
				throw new NotSupportedException("Statement not supported here: " + CommandText);
			IDataset table = OpenConnection.Objects().FirstOrDefault(d => d is ITable && string.Equals(d.Name, drop.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
			if (table == null)
				throw new InvalidOperationException("Table '" + drop.Groups[1].Value + "' does not exist.");
			table.Delete();
			return 0;
		}

		/// <summary>
		/// SELECT Name FROM MSysObjects WHERE Name LIKE 'pattern' (with _ and % wildcards, and
		/// [...] for a character of the list).
		/// </summary>
		internal DataTable Select(string tableName)
		{
			Match select = Regex.Match(CommandText, @"^\s*SELECT\s+Name\s+FROM\s+MSysObjects\s+WHERE\s+Name\s+like\s+'([^']*)'\s*$", RegexOptions.IgnoreCase);
			if (!select.Success)
				throw new NotSupportedException("Statement not supported here: " + CommandText);
			string pattern = Regex.Replace(select.Groups[1].Value, @"\[([^\]]*)\]|[_%]|[^\[_%]+", m =>
				m.Value == "_" ? "." : m.Value == "%" ? ".*" : m.Value.StartsWith("[") ? "[" + Regex.Escape(m.Groups[1].Value) + "]" : Regex.Escape(m.Value));
			Regex like = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase);
			DataTable result = new DataTable(tableName);
			result.Columns.Add("Name", typeof(string));
			foreach (IDataset dataset in OpenConnection.Objects().Where(d => like.IsMatch(d.Name)))
				result.Rows.Add(dataset.Name);
			return result;
		}
	}

	internal class OleDbDataAdapter
	{
		private readonly OleDbCommand m_Select;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			m_Select = selectCommand;
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			DataTable table = m_Select.Select(srcTable);
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}
	}
}
