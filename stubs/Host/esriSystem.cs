// Stand-in for the host library ESRI.ArcGIS.esriSystem, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.esriSystem
{
	public interface IExtension
	{
		string Name { get; }
	}
	public interface IStream { }
	public interface ISupportErrorInfo { }
	public interface ITrackCancel { }
	public interface IPersist { }
	public interface IPersistStream
	{
		void GetClassID(out System.Guid pClassID);
	}
	public interface IPropertySupport { }
	public interface IXMLSerialize { }
	public interface IXMLSerializeData { }
	public struct WKSPoint
	{
		public double X;
		public double Y;
	}
	public struct WKSPointZ
	{
		public double X;
		public double Y;
		public double Z;
	}
	public struct _ULARGE_INTEGER
	{
		public ulong QuadPart;
	}
	public enum esriDrawPhase { }
	public struct WKSEnvelope
	{
		public double XMin;
		public double YMin;
		public double XMax;
		public double YMax;
	}

	public interface IClone
	{
		IClone Clone();
	}

	public interface IName
	{
		object Open();
	}

	public interface ISet
	{
		int Count { get; }
		void Add(object unk);
		void Reset();
		object Next();
	}

	public class SetClass : ISet
	{
		private readonly System.Collections.Generic.List<object> m_Items = new System.Collections.Generic.List<object>();
		private int m_Next = 0;

		public int Count { get { return m_Items.Count; } }
		public void Add(object unk) { m_Items.Add(unk); }
		public void Reset() { m_Next = 0; }
		public object Next() { return m_Next < m_Items.Count ? m_Items[m_Next++] : null; }
	}

	/// <summary>
	/// A class id, held as its registry string.
	/// </summary>
	public class UID
	{
		public object Value { get; set; }
	}

	public interface IPropertySet
	{
		void SetProperty(string Name, object Value);
		object GetProperty(string Name);
	}

	public class PropertySetClass : IPropertySet
	{
		private readonly System.Collections.Generic.Dictionary<string, object> m_Properties = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);

		public void SetProperty(string Name, object Value) { m_Properties[Name] = Value; }
		public object GetProperty(string Name)
		{
			object value;
			return m_Properties.TryGetValue(Name, out value) ? value : null;
		}
	}

	public enum esriXmlSetPropertyAction
	{
		esriXSPAAddOrReplace = 0,
		esriXSPAAddIfNotExists = 1,
		esriXSPAReplaceIfExists = 2,
	}

	public interface IXmlPropertySet { }

	public interface IXmlPropertySet2 : IXmlPropertySet
	{
		string GetXml(string propertyPath);
		void SetXml(string xml);
		void SetAttribute(string propertyPath, string attributeName, string attributeValue, esriXmlSetPropertyAction action);
	}

	/// <summary>
	/// Metadata: an XML document.
	/// </summary>
	public class XmlPropertySetClass : PropertySetClass, IXmlPropertySet2
	{
		internal readonly System.Xml.XmlDocument Document = new System.Xml.XmlDocument();

		public XmlPropertySetClass()
		{
			Document.LoadXml("<metadata/>");
		}

		public string GetXml(string propertyPath)
		{
			System.Xml.XmlNode node = Document.SelectSingleNode(propertyPath);
			return node == null ? string.Empty : node.OuterXml;
		}

		public void SetXml(string xml)
		{
			Document.LoadXml(xml);
		}

		public void SetAttribute(string propertyPath, string attributeName, string attributeValue, esriXmlSetPropertyAction action)
		{
			foreach (System.Xml.XmlElement element in Document.SelectNodes(propertyPath))
			{
				bool exists = element.HasAttribute(attributeName);
				if (action == esriXmlSetPropertyAction.esriXSPAAddOrReplace || (exists == (action == esriXmlSetPropertyAction.esriXSPAReplaceIfExists)))
					element.SetAttribute(attributeName, attributeValue);
			}
		}
	}
}
