/*
 * Runs one theory per event provider of the editor interop libraries, driving each through fake
 * connection point objects that record every request. Container logs each interface id it is asked
 * for and hands out a new ConnectionPoint on every call, and each point numbers its sinks from
 * cookie 1 and logs every cookie unadvised, so the test can tell whether the provider looked the
 * point up again. Handlers are compiled from expression trees for the event's own delegate type
 * and count their calls in a Recorder, so one test body fits events of any signature. The steps
 * must run in this order, because later asserts read cookies and point indexes set by earlier
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using HostStandIn;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The event providers of the two interop libraries advise, forward and unadvise on
	/// the connection point of their source interface.
	/// </summary>
	public class EventProviderTests
	{
		/// <summary>
		/// Cookies start at 1 and grow by one per Advise and are never reused, so the first sink
		/// advised on a point is always Sinks[1]; Unadvise logs every cookie it is given, even one
		/// it never issued.
		/// </summary>
		public class ConnectionPoint : ComObject, UCOMIConnectionPoint
		{
			public Dictionary<int, object> Sinks { get; } = new Dictionary<int, object>();
			public List<int> Unadvised { get; } = new List<int>();
			int m_NextCookie = 1;
			public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = m_NextCookie++; Sinks[pdwCookie] = pUnkSink; }
			public void Unadvise(int dwCookie) { Unadvised.Add(dwCookie); Sinks.Remove(dwCookie); }
			public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
			public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
			public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Each FindConnectionPoint call makes a new point, so Asked and Points grow by one per
		/// lookup; a provider that looked the point up again would show a second entry.
		/// </summary>
		public class Container : UCOMIConnectionPointContainer
		{
			public readonly List<Guid> Asked = new List<Guid>();
			public readonly List<ConnectionPoint> Points = new List<ConnectionPoint>();
			public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
			{
				Asked.Add(riid);
				ConnectionPoint point = new ConnectionPoint();
				Points.Add(point);
				ppCP = point;
			}
			public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
		}

		public class Recorder
		{
			public int Calls;
			public void Hit() { Calls++; }
		}

		/// <summary>
		/// The fake point type is registered before any test makes one, because the test later
		/// calls Marshal.ReleaseComObject on its instances.
		/// </summary>
		static EventProviderTests()
		{
			ComObjects.Register(typeof(ConnectionPoint));
		}

		/// <summary>
		/// Each row finds a provider by its full name in the assembly of a known interface; an
		/// unknown name gives null from Assembly.GetType and the theory then fails on GetMethod.
		/// The selection events provider lives in the editor assembly but its source interface is
		/// the Carto one.
		/// </summary>
		public static IEnumerable<object[]> Providers()
		{
			Assembly editor = typeof(ESRI.ArcGIS.Editor.IEditEvents).Assembly;
			Assembly editorExt = typeof(ESRI.ArcGIS.EditorExt.ITopologyExtensionEvents).Assembly;
			// provider, its source interface, an event
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.IAttributeWindowEvents_EventProvider"), typeof(ESRI.ArcGIS.Editor.IAttributeWindowEvents), "OnActivate" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.IEditToolEvents_EventProvider"), typeof(ESRI.ArcGIS.Editor.IEditToolEvents), "OnMove" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.IEditEvents_EventProvider"), typeof(ESRI.ArcGIS.Editor.IEditEvents), "OnUndo" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.IEditEvents2_EventProvider"), typeof(ESRI.ArcGIS.Editor.IEditEvents2), "OnSaveEdits" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.IEditEvents3_EventProvider"), typeof(ESRI.ArcGIS.Editor.IEditEvents3), "BeforeDrawSketch" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.ITraverseWindowEvents_EventProvider"), typeof(ESRI.ArcGIS.Editor.ITraverseWindowEvents), "OnSetFocusToMeasure" };
			yield return new object[] { editor.GetType("ESRI.ArcGIS.Editor.ISelectionEvents_EventProvider"), typeof(ESRI.ArcGIS.Carto.ISelectionEvents), "SelectionChanged" };
			yield return new object[] { editorExt.GetType("ESRI.ArcGIS.EditorExt.IControlPointContainerEvents_EventProvider"), typeof(ESRI.ArcGIS.EditorExt.IControlPointContainerEvents), "ControlPointAdded" };
			yield return new object[] { editorExt.GetType("ESRI.ArcGIS.EditorExt.ITopologyExtensionEvents_EventProvider"), typeof(ESRI.ArcGIS.EditorExt.ITopologyExtensionEvents), "OnValidate" };
		}

		/// <summary>
		/// Makes one parameter expression per parameter of the delegate's Invoke and ignores them
		/// all in a body that only calls Hit, so the same helper fits, say, a two-int event and a
		/// parameterless one.
		/// </summary>
		static Delegate Handler(Type delegateType, Recorder recorder)
		{
			ParameterExpression[] parameters = delegateType.GetMethod("Invoke").GetParameters()
				.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			Expression body = Expression.Call(Expression.Constant(recorder), typeof(Recorder).GetMethod("Hit"));
			return Expression.Lambda(delegateType, body, parameters).Compile();
		}

		/// <summary>
		/// Calls the sink's public method named after the event with default arguments: a new
		/// instance of the element type for a by-ref parameter, the zero value for a value type,
		/// and null for any other.
		/// </summary>
		static void Fire(object sink, string eventName)
		{
			MethodInfo method = sink.GetType().GetMethod(eventName);
			object[] args = method.GetParameters().Select(p => p.ParameterType.IsByRef
				? Activator.CreateInstance(p.ParameterType.GetElementType())
				: (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)).ToArray();
			method.Invoke(sink, args);
		}

		[Theory]
		[MemberData(nameof(Providers))]
		public void ProviderAdvisesForwardsAndUnadvises(Type providerType, Type sourceType, string eventName)
		{
			// The event's add and remove accessors are found by name, and its delegate type is the
			// add accessor's only parameter.
			MethodInfo add = providerType.GetMethod("add_" + eventName);
			MethodInfo remove = providerType.GetMethod("remove_" + eventName);
			Type delegateType = add.GetParameters()[0].ParameterType;

			Container container = new Container();
			// The provider is built with the container as its only argument; the empty Asked list
			// shows construction alone does no lookup.
			object provider = Activator.CreateInstance(providerType, new object[] { container });
			Assert.Empty(container.Asked);

			Recorder first = new Recorder(), second = new Recorder();
			Delegate firstHandler = Handler(delegateType, first), secondHandler = Handler(delegateType, second);
			// Removing a handler that was never added changes nothing.
			remove.Invoke(provider, new object[] { firstHandler });
			Assert.Empty(container.Asked);
			// The two adds must both land on one point, which the asserts below check by count.
			add.Invoke(provider, new object[] { firstHandler });
			add.Invoke(provider, new object[] { secondHandler });

			// One connection point, of the source interface, with a sink helper for each handler.
			Assert.Equal(new[] { sourceType.GUID }, container.Asked);
			// Single fails unless exactly one point was made, so the second add reused the first
			// add's point.
			ConnectionPoint point = container.Points.Single();
			Assert.Equal(2, point.Sinks.Count);
			// Cookie 1 is the first handler's sink because the fake numbers sinks in Advise order.
			object firstSink = point.Sinks[1];
			Assert.Contains(sourceType, firstSink.GetType().GetInterfaces());

			// Only the first recorder counts, showing each sink forwards to its own handler alone.
			Fire(firstSink, eventName);
			Assert.Equal(1, first.Calls);
			Assert.Equal(0, second.Calls);

			// Removing the first handler unadvises only its cookie and keeps the second sink.
			remove.Invoke(provider, new object[] { firstHandler });
			Assert.Equal(new[] { 1 }, point.Unadvised);

			remove.Invoke(provider, new object[] { secondHandler });
			Assert.Equal(new[] { 1, 2 }, point.Unadvised);
			// The provider released the point after its last sink: releasing it again finds nothing.
			Assert.Equal(-1, Marshal.ReleaseComObject(point));

			// The next add asks the container again.
			add.Invoke(provider, new object[] { firstHandler });
			// Asked now holds two ids and Points[1] is the new point, whose cookies start again at
			// 1.
			Assert.Equal(2, container.Asked.Count);

			// Removing a handler that isn't advised keeps the one that is.
			remove.Invoke(provider, new object[] { secondHandler });
			// The second handler was never advised on the new point, so no cookie is unadvised
			// there.
			Assert.Empty(container.Points[1].Unadvised);

			// Dispose unadvises what is left and releases the point.
			((IDisposable)provider).Dispose();
			// Cookie 1 here is the first handler's sink on the new point, not the one already
			// unadvised on the old point.
			Assert.Equal(new[] { 1 }, container.Points[1].Unadvised);
			Assert.Equal(-1, Marshal.ReleaseComObject(container.Points[1]));
		}
	}
}
