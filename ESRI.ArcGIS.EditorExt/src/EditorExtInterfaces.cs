/*
 * Declares the COM interop types of the editor extension: interfaces known only by id, a source
 * interface for control point containers with matching handler delegates, managed event
 * interfaces, progress delegates and class interfaces. A client reaches events by casting a COM
 * object to an _Event interface and calling add_ or remove_. ComEventInterface routes those calls
 * to the named provider, which advises a sink helper on the source's connection point, and the
 * helper forwards each source call to the delegate. The providers' Finalize methods in
 * ProviderFinalization.cs unadvise any helpers still listed and release the connection point. The
 * class interfaces let new create the class named by CoClass.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// Interfaces that the extension's classes and members name. Those with no members here are
    /// only passed through or implemented by the COM classes, which hold their own members.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("FD678B4B-BEF7-549E-905F-74440C32C7EB")]
    public interface IAdjustment
    {
    }

    /// <summary>
    /// InterfaceType(1) makes each of these an IUnknown-based interface with no dispatch. Declaring
    /// no methods, it serves only as a type to cast to, and a cast succeeds only if the object
    /// answers QueryInterface for its id. Any method added later must follow the native vtable
    /// order exactly.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("21C00C0D-4C1C-504E-BED7-48A7DCBFAE12")]
    public interface IEdgeSnapTransformationMethod
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("B7D7AAED-FAD6-54A8-8F8C-866D9C51D603")]
    public interface IDisplacementLinkElement
    {
    }

    /// <summary>
    /// EdgeMatch below carries this same id, so a reference of either type asks the object for the
    /// same interface.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("55E5F849-1ECA-56C1-AE61-E75637374FA2")]
    public interface IEdgeMatch
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("5472E982-03E8-5071-9E6F-8EFD2625B53E")]
    public interface IIdentityLinkElement
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("91067F60-3997-5E08-A5E9-F1AE5C51417F")]
    public interface ILimitedAdjustmentAreaOperation
    {
    }

    /// <summary>
    /// MapTopology below carries this same id and adds only the CoClass link.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("08283D79-E548-5687-9F9C-2E94F7E78969")]
    public interface IMapTopology
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("4639A84B-B53B-50E3-A1BB-C23EA2722438")]
    public interface INewLinkElementOperation
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("1EF226C1-CA7B-5392-A10D-AEF919370150")]
    public interface IPiecewiseTransformationMethod
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("C34DC339-6C4F-5190-8CA9-7057106EE7E0")]
    public interface IProjectiveTransformationMethod
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("FCE3F0AD-2BD6-525D-B085-78C58818671A")]
    public interface ITracePathTaskResults
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("A0490B50-61EB-5B32-BCFA-442B46012C0B")]
    public interface ITraceTaskResults
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("ED9FAF89-A5ED-5959-AAA3-E7E4CD7F5CA9")]
    public interface ITraceTasks
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("110CF9AB-81E6-5DF3-B307-FFEEBAE228A6")]
    public interface INetworkAnalysisExt
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("3DC3F206-926F-559F-815F-E8CAD227162F")]
    public interface INetworkAnalysisExtBarriers
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("2F7E7104-15A7-5C12-A1FB-FF5338921BD9")]
    public interface INetworkAnalysisExtResultColor
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("299AD45F-61C6-55B9-B812-E6B98E7D0D29")]
    public interface INetworkAnalysisExtWeights
    {
    }

    /// <summary>
    /// UtilityNetworkAnalysisExt below has a different id and extends IExtension, so reaching this
    /// interface from it takes a separate cast.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("1CA6625B-AD02-52D5-9C1A-7D45F89BBAA2")]
    public interface IUtilityNetworkAnalysisExt
    {
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("3F8EB5EE-B6C9-56A2-A8BA-45D18C283FB6")]
    public interface IUtilityNetworkAnalysisExtFlow
    {
    }

    /// <summary>
    /// Source interface of a control point container. The point is passed by reference.
    /// </summary>
    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(0x110)]
    [Guid("1F727488-AD3B-4AC5-95DB-6480F423B78E")]
    public interface IControlPointContainerEvents
    {
        /// <summary>
        /// InternalCall with ComImport makes the runtime call through the native vtable, where slot
        /// order follows declaration order; swapping these two methods would send each call to the
        /// other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ControlPointDeleted([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] ref WKSPoint point);
        /// <summary>
        /// The ref point is marshaled as a pointer to the WKSPoint struct, and the name as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ControlPointAdded([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] ref WKSPoint point);
    }

    /// <summary>
    /// Same parameter list as the source method, so the sink helper can pass the name and the point
    /// through unchanged, the point still by reference.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlPointContainerEvents_ControlPointDeletedEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] ref WKSPoint point);

    /// <summary>
    /// Matches ControlPointAdded in the same way as the delegate above matches ControlPointDeleted.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlPointContainerEvents_ControlPointAddedEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] ref WKSPoint point);

    /// <summary>
    /// Managed faces of the source interfaces. Their members are the add and remove methods that
    /// the providers write out by name; each add advises one sink helper on the source's
    /// connection point.
    /// </summary>
    [ComEventInterface(typeof(IControlPointContainerEvents), typeof(IControlPointContainerEvents_EventProvider))]
    [TypeLibType(16)]
    [ComVisible(false)]
    public interface IControlPointContainerEvents_Event
    {
        /// <summary>
        /// These names must keep the add_ and remove_ prefixes, since the provider writes them out
        /// by name. An add with no matching remove leaves its helper advised until the provider's
        /// Finalize unadvises every helper in its list.
        /// </summary>
        void add_ControlPointDeleted(IControlPointContainerEvents_ControlPointDeletedEventHandler handler);
        void remove_ControlPointDeleted(IControlPointContainerEvents_ControlPointDeletedEventHandler handler);
        void add_ControlPointAdded(IControlPointContainerEvents_ControlPointAddedEventHandler handler);
        void remove_ControlPointAdded(IControlPointContainerEvents_ControlPointAddedEventHandler handler);
    }

    /// <summary>
    /// TopologyExtension below inherits this interface, so these add_ and remove_ calls can be made
    /// straight on a TopologyExtension reference.
    /// </summary>
    [ComEventInterface(typeof(ITopologyExtensionEvents), typeof(ITopologyExtensionEvents_EventProvider))]
    [TypeLibType(16)]
    [ComVisible(false)]
    public interface ITopologyExtensionEvents_Event
    {
        void add_OnTopologySelectionChanged(ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler);
        void remove_OnTopologySelectionChanged(ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler);
        void add_OnErrorDeleted(ITopologyExtensionEvents_OnErrorDeletedEventHandler handler);
        void remove_OnErrorDeleted(ITopologyExtensionEvents_OnErrorDeletedEventHandler handler);
        void add_OnActiveErrorsChanged(ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler);
        void remove_OnActiveErrorsChanged(ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler);
        void add_OnCurrentTopologyChanged(ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler);
        void remove_OnCurrentTopologyChanged(ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler);
        void add_OnValidate(ITopologyExtensionEvents_OnValidateEventHandler handler);
        void remove_OnValidate(ITopologyExtensionEvents_OnValidateEventHandler handler);
    }

    /// <summary>
    /// Managed face of the object loader's progress source. No provider is written for it, so it
    /// declares no members; the sink helper in EventProviders.cs forwards to these delegates.
    /// </summary>
    [TypeLibType(16)]
    [ComVisible(false)]
    public interface IFeatureProgress_Event
    {
    }

    /// <summary>
    /// This is the only delegate here with a return value. With several handlers combined, a
    /// multicast invoke returns only the last handler's result, so an earlier handler's true is
    /// lost if a later one returns false.
    /// </summary>
    [ComVisible(false)]
    public delegate bool IFeatureProgress_get_IsCancelledEventHandler();

    [ComVisible(false)]
    public delegate void IFeatureProgress_StepEventHandler();

    /// <summary>
    /// Each set_ delegate receives the single value being assigned, and the get_ and set_ names
    /// follow the pattern of a property's accessor methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFeatureProgress_set_StepValueEventHandler([In] int stepValue);

    [ComVisible(false)]
    public delegate void IFeatureProgress_set_PositionEventHandler([In] int position);

    [ComVisible(false)]
    public delegate void IFeatureProgress_set_MaxFeaturesEventHandler([In] int maxFeatures);

    [ComVisible(false)]
    public delegate void IFeatureProgress_set_MinFeaturesEventHandler([In] int minFeatures);

    [ComVisible(false)]
    public delegate void IFeatureProgress_set_FeatureClassNameEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string featureClassName);

    /// <summary>
    /// Class interfaces: each takes the id of its class's default interface, and new on it creates
    /// the COM class named by CoClass.
    /// </summary>
    [ComImport, Guid("5334EA04-B010-5429-B30E-0E766AE6BF51"), CoClass(typeof(DisplacementLinkElementClass))]
    public interface DisplacementLinkElement : ESRI.ArcGIS.Carto.IElement
    {
    }

    [ComImport, Guid("55E5F849-1ECA-56C1-AE61-E75637374FA2"), CoClass(typeof(EdgeMatchClass))]
    public interface EdgeMatch : IEdgeMatch
    {
    }

    /// <summary>
    /// This id is shared with PiecewiseTransformationMethod and ProjectiveTransformationMethod. A
    /// cast to any of the three asks for the same interface, and only CoClass decides which class
    /// new creates.
    /// </summary>
    [ComImport, Guid("F052E66F-3D03-4285-8EFD-F63A9067A4EF"), CoClass(typeof(EdgeSnapTransformationMethodClass))]
    public interface EdgeSnapTransformationMethod : ESRI.ArcGIS.EditorExt.ITransformationMethodGEN
    {
    }

    /// <summary>
    /// The id differs from IIdentityLinkElement's, so a reference of this type is not one of that
    /// interface; reaching it takes a cast.
    /// </summary>
    [ComImport, Guid("D536A745-36B9-5109-91A5-57F60C858A61"), CoClass(typeof(IdentityLinkElementClass))]
    public interface IdentityLinkElement : ESRI.ArcGIS.Carto.IElement
    {
    }

    [ComImport, Guid("34959E9F-E5A0-535B-B737-C3F6B7B79541"), CoClass(typeof(LimitedAdjustmentAreaOperationClass))]
    public interface LimitedAdjustmentAreaOperation : ESRI.ArcGIS.SystemUI.IOperation
    {
    }

    [ComImport, Guid("08283D79-E548-5687-9F9C-2E94F7E78969"), CoClass(typeof(MapTopologyClass))]
    public interface MapTopology : IMapTopology
    {
    }

    [ComImport, Guid("6E3B5E32-6304-5B84-815B-2925738E9B35"), CoClass(typeof(NewLinkElementOperationClass))]
    public interface NewLinkElementOperation : ESRI.ArcGIS.Carto.IElementOperation
    {
    }

    /// <summary>
    /// Inherits IFeatureProgress_Event, which declares no add_ methods, so no progress delegate can
    /// be attached through an ObjectLoader reference.
    /// </summary>
    [ComImport, Guid("0B760A57-12D2-11D3-9F91-00C04F6BDF0E"), CoClass(typeof(ObjectLoaderClass))]
    public interface ObjectLoader : IObjectLoader, IFeatureProgress_Event
    {
    }

    [ComImport, Guid("F27600D9-152E-11D3-9F97-00C04F6BDF0E"), CoClass(typeof(ObjectLoaderUIClass))]
    public interface ObjectLoaderUI : IObjectLoaderUI
    {
    }

    [ComImport, Guid("A929744D-36CB-4B4F-8108-597221C9F260"), CoClass(typeof(PiecewiseTransformationClass))]
    public interface PiecewiseTransformation : IPiecewiseTransformationGEN
    {
    }

    [ComImport, Guid("F052E66F-3D03-4285-8EFD-F63A9067A4EF"), CoClass(typeof(PiecewiseTransformationMethodClass))]
    public interface PiecewiseTransformationMethod : ITransformationMethodGEN
    {
    }

    [ComImport, Guid("F052E66F-3D03-4285-8EFD-F63A9067A4EF"), CoClass(typeof(ProjectiveTransformationMethodClass))]
    public interface ProjectiveTransformationMethod : ITransformationMethodGEN
    {
    }

    [ComImport, Guid("1D207EDC-F740-536C-82CC-AAC86FDCE4DB"), CoClass(typeof(SharedEdgeRendererClass))]
    public interface SharedEdgeRenderer : ESRI.ArcGIS.Carto.IFeatureRenderer
    {
    }

    /// <summary>
    /// Writing new TopologyExtension() creates TopologyExtensionClass and returns it typed by this
    /// interface, with both the extension's members and its event methods reachable.
    /// </summary>
    [ComImport, Guid("371CE055-61E6-491B-8B0B-DE08AB846D0E"), CoClass(typeof(TopologyExtensionClass))]
    public interface TopologyExtension : ITopologyExtension, ITopologyExtensionEvents_Event
    {
    }

    [ComImport, Guid("A6A93DA3-F2CB-52A1-A8A5-674759099E0C"), CoClass(typeof(TopologyLayerFactoryClass))]
    public interface TopologyLayerFactory : ESRI.ArcGIS.Carto.ILayerFactory
    {
    }

    /// <summary>
    /// The three trace tasks share one id, like the transformation methods above, and differ only
    /// in the class their CoClass names.
    /// </summary>
    [ComImport, Guid("E8F51E63-B968-11D2-BABD-00C04FA33C20"), CoClass(typeof(TraceDownstreamTaskClass))]
    public interface TraceDownstreamTask : ITraceTask
    {
    }

    [ComImport, Guid("E8F51E63-B968-11D2-BABD-00C04FA33C20"), CoClass(typeof(TracePathTaskClass))]
    public interface TracePathTask : ITraceTask
    {
    }

    [ComImport, Guid("E8F51E63-B968-11D2-BABD-00C04FA33C20"), CoClass(typeof(TraceUpstreamTaskClass))]
    public interface TraceUpstreamTask : ITraceTask
    {
    }

    [ComImport, Guid("0E85B399-4BA8-562C-8820-89C16444B0DA"), CoClass(typeof(TrackPointOperationClass))]
    public interface TrackPointOperation : ESRI.ArcGIS.SystemUI.IOperation
    {
    }

    [ComImport, Guid("2F94CE3A-E981-4D2F-8F5E-91A2B7384F70"), CoClass(typeof(TransformedFeatureCursorFactoryClass))]
    public interface TransformedFeatureCursorFactory : ITransformedFeatureCursorFactory
    {
    }

    [ComImport, Guid("E3AE2E92-631B-594B-8ADF-D24EE932D00A"), CoClass(typeof(UtilityNetworkAnalysisExtClass))]
    public interface UtilityNetworkAnalysisExt : ESRI.ArcGIS.esriSystem.IExtension
    {
    }
}
