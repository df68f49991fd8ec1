// Stand-in for the host's object loader (ObjectLoaderClass of EditorExt is its COM shell): copies
// the rows of one table into another, limited to the query filter's sub-fields.
using System;
using System.Linq;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.EditorExt;
using ESRI.ArcGIS.Geodatabase;
using HostStandIn;

namespace CatalogStandIn
{
	public class ObjectLoader : IObjectLoader
	{
		/// <summary>
		/// Makes new ObjectLoaderClass() give one of these.
		/// </summary>
		public static void Serve()
		{
			ComObjects.Serve(typeof(ObjectLoaderClass), () => new ObjectLoader());
		}

		public ISelectionSet LoadObjects(IEditor Editor, ITable inputTable, IQueryFilter inputQueryFilter, ITable outputTable, IFields OutputFields, bool setSubType, int subTypeCode, bool snapToFeatures, bool applyValidation, int flushInterval, out IEnumInvalidObject ppInvalidObjectEnum)
		{
			string[] names = inputQueryFilter == null || inputQueryFilter.SubFields == "*"
				? Enumerable.Range(0, inputTable.Fields.FieldCount).Select(i => inputTable.Fields.get_Field(i).Name).ToArray()
				: inputQueryFilter.SubFields.Split(',').Select(n => n.Trim()).ToArray();
			ICursor input = inputTable.Search(inputQueryFilter, false);
			ICursor output = outputTable.Insert(true);
			int count = 0;
			for (IRow row = input.NextRow(); row != null; row = input.NextRow())
			{
				IRowBuffer buffer = outputTable.CreateRowBuffer();
				foreach (string name in names)
				{
					int from = row.Fields.FindField(name), to = buffer.Fields.FindField(name);
					if (from >= 0 && to >= 0 && buffer.Fields.get_Field(to).Editable)
						buffer.set_Value(to, row.get_Value(from));
				}
				output.InsertRow(buffer);
				if (flushInterval > 0 && ++count % flushInterval == 0)
					output.Flush();
			}
			output.Flush();
			ppInvalidObjectEnum = null;
			return null;
		}
	}
}
