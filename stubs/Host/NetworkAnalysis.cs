// Stand-in for the host library ESRI.ArcGIS.NetworkAnalysis, which can't be had here: only
// what this project's files use, declared from the way they use it.
using System.Collections.Generic;
using System.Xml;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
	public interface IFlowLayerState { }
	public interface IEdgeFlagDisplay { }
	public interface IJunctionFlagDisplay { }
	public interface INetElementBarriers { }
	public interface ISelectionSetBarriers { }
	public enum esriNetWeightFilterType { }

	public interface INetworkLoader2
	{
		IDatasetName FeatureDatasetName { set; }
		string NetworkName { set; }
		esriNetworkType NetworkType { set; }
		double SnapTolerance { set; }
		void AddFeatureClass(string FeatureClassName, esriFeatureType FeatureType, object EnabledFieldName, bool ShouldSnap);
		void LoadNetwork();
	}

	/// <summary>
	/// Builds a geometric network over feature classes of one feature dataset.
	/// </summary>
	public class NetworkLoaderClass : INetworkLoader2
	{
		private IDatasetName m_Dataset;
		private string m_Name;
		private esriNetworkType m_Type = esriNetworkType.esriNTUtilityNetwork;
		private readonly List<KeyValuePair<string, esriFeatureType>> m_Classes = new List<KeyValuePair<string, esriFeatureType>>();

		public IDatasetName FeatureDatasetName { set { m_Dataset = value; } }
		public string NetworkName { set { m_Name = value; } }
		public esriNetworkType NetworkType { set { m_Type = value; } }
		/// <summary>
		/// This stub drops the snap tolerance and AddFeatureClass ignores EnabledFieldName and
		/// ShouldSnap, so no feature is snapped, unlike the host's loader.
		/// </summary>
		public double SnapTolerance { set { } }

		public void AddFeatureClass(string FeatureClassName, esriFeatureType FeatureType, object EnabledFieldName, bool ShouldSnap)
		{
			m_Classes.Add(new KeyValuePair<string, esriFeatureType>(FeatureClassName, FeatureType));
		}

		public void LoadNetwork()
		{
			Workspace workspace = (Workspace)((ESRI.ArcGIS.esriSystem.IName)m_Dataset.WorkspaceName).Open();
			FeatureDataset dataset = (FeatureDataset)workspace.OpenFeatureDataset(m_Dataset.Name);
			XmlElement network = Dataset.NewElement(workspace, dataset.Element, "GeometricNetwork", m_Name);
			network.SetAttribute("NetworkType", m_Type.ToString());
			foreach (KeyValuePair<string, esriFeatureType> entry in m_Classes)
			{
				XmlElement featureClass = workspace.File.Find("FeatureClass", entry.Key);
				featureClass.SetAttribute("Network", m_Name);
				featureClass.SetAttribute("FeatureType", entry.Value.ToString());
			}
			workspace.File.Save();
		}
	}
}
