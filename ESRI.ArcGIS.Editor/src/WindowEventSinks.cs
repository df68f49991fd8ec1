/*
 * Bridges COM window events to .NET delegates through the connection-point pattern. The provider
 * wraps a connection-point container given to its constructor and fetches the traverse window's
 * connection point on the first subscription. For each handler added, it creates a sink helper,
 * advises it and keeps the returned cookie. The COM source then calls the helper's interface
 * methods, and each helper forwards only to the one delegate it was given. Removing a handler
 * finds its helper in a list shared by all twelve events, unadvises it by cookie, and releases the
 * connection point once no helper of any event remains.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM callers
	/// reach this object only through ITraverseWindowEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITraverseWindowEvents_SinkHelper : ITraverseWindowEvents
	{
		/// <summary>
		/// There is one delegate field per event of the interface. The provider sets exactly one of
		/// them on each helper it creates, so a helper carries a single subscription and its other
		/// eleven fields stay null.
		/// </summary>
		public ITraverseWindowEvents_OnPositionChangedEventHandler m_OnPositionChangedDelegate;
		public ITraverseWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public ITraverseWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public ITraverseWindowEvents_OnSetFinishPointEventHandler m_OnSetFinishPointDelegate;
		public ITraverseWindowEvents_OnSetStartPointEventHandler m_OnSetStartPointDelegate;
		public ITraverseWindowEvents_OnLoadTraverseEventHandler m_OnLoadTraverseDelegate;
		public ITraverseWindowEvents_OnAddCourseEventHandler m_OnAddCourseDelegate;
		public ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler m_OnChangeCurveDirectionTypeDelegate;
		public ITraverseWindowEvents_OnChangeTurnDirectionEventHandler m_OnChangeTurnDirectionDelegate;
		public ITraverseWindowEvents_OnChangeCurveParameterEventHandler m_OnChangeCurveParameterDelegate;
		public ITraverseWindowEvents_OnSetFocusToMeasureEventHandler m_OnSetFocusToMeasureDelegate;
		public ITraverseWindowEvents_OnChangeCourseTypeEventHandler m_OnChangeCourseTypeDelegate;
		/// <summary>
		/// Connection cookie written by the provider's Advise call. Unadvise must be given this
		/// same value to detach the helper.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Called by the COM source. When no delegate is set, the notification is dropped rather
		/// than raising a NullReferenceException back into the caller.
		/// </summary>
		public void OnPositionChanged()
		{
			if(m_OnPositionChangedDelegate != null)
			{
				m_OnPositionChangedDelegate();
				return;
			}
		}
		public void OnDeactivate()
		{
			if(m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate();
				return;
			}
		}
		public void OnActivate()
		{
			if(m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
				return;
			}
		}
		public void OnSetFinishPoint()
		{
			if(m_OnSetFinishPointDelegate != null)
			{
				m_OnSetFinishPointDelegate();
				return;
			}
		}
		public void OnSetStartPoint()
		{
			if(m_OnSetStartPointDelegate != null)
			{
				m_OnSetStartPointDelegate();
				return;
			}
		}
		public void OnLoadTraverse()
		{
			if(m_OnLoadTraverseDelegate != null)
			{
				m_OnLoadTraverseDelegate();
				return;
			}
		}
		public void OnAddCourse()
		{
			if(m_OnAddCourseDelegate != null)
			{
				m_OnAddCourseDelegate();
				return;
			}
		}
		public void OnChangeCurveDirectionType()
		{
			if(m_OnChangeCurveDirectionTypeDelegate != null)
			{
				m_OnChangeCurveDirectionTypeDelegate();
				return;
			}
		}
		public void OnChangeTurnDirection()
		{
			if(m_OnChangeTurnDirectionDelegate != null)
			{
				m_OnChangeTurnDirectionDelegate();
				return;
			}
		}
		/// <summary>
		/// The integer from the source is passed through unchanged; the helper does no range
		/// checking on it.
		/// </summary>
		public void OnChangeCurveParameter(int parameter)
		{
			if(m_OnChangeCurveParameterDelegate != null)
			{
				m_OnChangeCurveParameterDelegate(parameter);
				return;
			}
		}
		/// <summary>
		/// Like OnChangeCurveParameter, this forwards the source's int as it is.
		/// </summary>
		public void OnSetFocusToMeasure(int measure)
		{
			if(m_OnSetFocusToMeasureDelegate != null)
			{
				m_OnSetFocusToMeasureDelegate(measure);
				return;
			}
		}
		public void OnChangeCourseType()
		{
			if(m_OnChangeCourseTypeDelegate != null)
			{
				m_OnChangeCourseTypeDelegate();
				return;
			}
		}
		/// <summary>
		/// The constructor is internal, so only this assembly creates helpers. The explicit
		/// assignments match the field defaults, and the cookie stays 0 until Advise overwrites it.
		/// </summary>
		internal ITraverseWindowEvents_SinkHelper() 
		{
			m_dwCookie = 0;
			m_OnPositionChangedDelegate = null;
			m_OnDeactivateDelegate = null;
			m_OnActivateDelegate = null;
			m_OnSetFinishPointDelegate = null;
			m_OnSetStartPointDelegate = null;
			m_OnLoadTraverseDelegate = null;
			m_OnAddCourseDelegate = null;
			m_OnChangeCurveDirectionTypeDelegate = null;
			m_OnChangeTurnDirectionDelegate = null;
			m_OnChangeCurveParameterDelegate = null;
			m_OnSetFocusToMeasureDelegate = null;
			m_OnChangeCourseTypeDelegate = null;
		}
	}
	/// <summary>
	/// Implements the .NET-side event interface by turning each add and remove into Advise and
	/// Unadvise calls. All events share the same state: the container, one connection point and one
	/// list of helpers. Every accessor and Dispose touch that state under lock(this).
	/// </summary>
	internal sealed class ITraverseWindowEvents_EventProvider : ITraverseWindowEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and never cleared, so Init can use it again after the
		/// connection point has been released.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds the helpers for all twelve events together, in subscription order. It is null
		/// before the first add and again after the last helper is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected; each add accessor checks this to decide whether Init must run
		/// first.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Called only from add accessors, under the lock, while m_ConnectionPoint is null. The
		/// helper list is created here as well, so the list and the connection point come into
		/// being together.
		/// </summary>
		private void Init()
		{
			// Id of the outgoing event interface whose connection point is requested.
			System.Guid sourceIid = typeof(ITraverseWindowEvents).GUID;
			// Fills m_ConnectionPoint through the out parameter; the calling add accessor uses it
			// straight away for Advise.
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid,out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		/// <summary>
		/// The add and remove accessors here set the pattern that the other eleven events repeat.
		/// They differ only in which delegate field of the helper they set or compare.
		/// </summary>
		public event ITraverseWindowEvents_OnPositionChangedEventHandler OnPositionChanged
		{
			add
			{
				// Locks on the provider instance so that adding, removing and Dispose never
				// interleave on the shared list and connection point.
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					// A new helper is made per subscription, even for a delegate already added.
					// Adding the same handler twice advises two helpers, and the handler then runs
					// twice per notification.
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					// The helper is advised before its delegate is stored. The null checks in the
					// helper make any notification arriving in that gap a no-op.
					// The cookie is kept on the helper because Unadvise needs exactly this value.
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnPositionChangedDelegate = value;
					// The helper is recorded only after Advise returns, so if Advise throws, the
					// list is left unchanged.
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					// The count is taken before any removal. A null list, from never subscribing
					// or after full release, gives 0 and makes the call a no-op.
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					// Helpers of other events have this field null and are skipped by the null
					// check. Delegate Equals compares target and method, so a new delegate built
					// from the same method on the same object still matches.
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnPositionChangedDelegate != null && sinkHelper.m_OnPositionChangedDelegate.Equals(value))
						{
							// Only the first match is removed because of the break below; a
							// handler added twice needs two remove calls.
							m_aEventSinkHelpers.RemoveAt(index);
							// Detaches the helper from the COM source using the cookie stored when
							// it was added.
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// eventSinkCount is the size before RemoveAt, so 1 means the list is
							// now empty across all events. Example: helpers exist for OnActivate
							// and OnPositionChanged, giving a count of 2. Removing one keeps the
							// connection open. Removing the other then sees a count of 1 and
							// releases it.
							if(eventSinkCount == 1)
							{
								// Drops the runtime callable wrapper's reference. Nulling both
								// fields afterwards makes the next add run Init again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same shape as OnPositionChanged, wired to m_OnDeactivateDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnDeactivateEventHandler OnDeactivate
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnDeactivateDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnDeactivateDelegate != null && sinkHelper.m_OnDeactivateDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Because the list is shared, the release happens only when the last
							// helper of any event goes, not when the last Deactivate handler does.
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same shape, wired to m_OnActivateDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnActivateEventHandler OnActivate
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnActivateDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnActivateDelegate != null && sinkHelper.m_OnActivateDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event ITraverseWindowEvents_OnSetFinishPointEventHandler OnSetFinishPoint
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnSetFinishPointDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnSetFinishPointDelegate != null && sinkHelper.m_OnSetFinishPointDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event ITraverseWindowEvents_OnSetStartPointEventHandler OnSetStartPoint
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnSetStartPointDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnSetStartPointDelegate != null && sinkHelper.m_OnSetStartPointDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same shape, wired to m_OnLoadTraverseDelegate; a traverse handler can be removed before
		/// any was added, because the null list yields a count of 0.
		/// </summary>
		public event ITraverseWindowEvents_OnLoadTraverseEventHandler OnLoadTraverse
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnLoadTraverseDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnLoadTraverseDelegate != null && sinkHelper.m_OnLoadTraverseDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event ITraverseWindowEvents_OnAddCourseEventHandler OnAddCourse
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnAddCourseDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnAddCourseDelegate != null && sinkHelper.m_OnAddCourseDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler OnChangeCurveDirectionType
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnChangeCurveDirectionTypeDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnChangeCurveDirectionTypeDelegate != null && sinkHelper.m_OnChangeCurveDirectionTypeDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event ITraverseWindowEvents_OnChangeTurnDirectionEventHandler OnChangeTurnDirection
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnChangeTurnDirectionDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnChangeTurnDirectionDelegate != null && sinkHelper.m_OnChangeTurnDirectionDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// This delegate type takes the int that the helper's OnChangeCurveParameter forwards.
		/// Removal still matches on delegate equality only, never on a parameter value.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeCurveParameterEventHandler OnChangeCurveParameter
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnChangeCurveParameterDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnChangeCurveParameterDelegate != null && sinkHelper.m_OnChangeCurveParameterDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Like OnChangeCurveParameter, this event's delegate receives the int forwarded by the
		/// helper.
		/// </summary>
		public event ITraverseWindowEvents_OnSetFocusToMeasureEventHandler OnSetFocusToMeasure
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnSetFocusToMeasureDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnSetFocusToMeasureDelegate != null && sinkHelper.m_OnSetFocusToMeasureDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Last of the twelve events; it has the same add and remove shape, wired to
		/// m_OnChangeCourseTypeDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeCourseTypeEventHandler OnChangeCourseType
		{
			add
			{
				lock(this)
				{
					if(m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper sinkHelper = new ITraverseWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper,out sinkHelper.m_dwCookie);
					sinkHelper.m_OnChangeCourseTypeDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper sinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if(sinkHelper.m_OnChangeCourseTypeDelegate != null && sinkHelper.m_OnChangeCourseTypeDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Only stores the container, and no COM call happens until the first handler is added. The
		/// cast throws InvalidCastException if instance does not implement
		/// UCOMIConnectionPointContainer.
		/// </summary>
		public ITraverseWindowEvents_EventProvider(Object instance) 
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)instance;
		}
		/// <summary>
		/// Unadvises every sink still advised and releases the connection point, then suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			lock(this)
			{
				// The list is an untyped ArrayList, so the lambda casts each entry back to the
				// helper type to read the cookie that Release needs. Both fields are passed by
				// ref, which lets Release assign them.
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((ITraverseWindowEvents_SinkHelper)helper).m_dwCookie);
			}
			// Runs after the lock is left; it only tells the runtime not to run a finalizer for
			// this instance.
			System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Sink for the attribute window's four events, built like the traverse helper: each method
	/// calls its delegate when set and does nothing otherwise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IAttributeWindowEvents_SinkHelper : IAttributeWindowEvents
	{
		/// <summary>
		/// The same one-delegate-per-event layout as the traverse helper, covering position,
		/// deactivation, activation and selection changes.
		/// </summary>
		public IAttributeWindowEvents_OnPositionChangedEventHandler m_OnPositionChangedDelegate;
		public IAttributeWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public IAttributeWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public IAttributeWindowEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
		/// <summary>
		/// Has no meaning until an Advise call writes it; that same value is what Unadvise needs.
		/// </summary>
		public int m_dwCookie;
		public void OnPositionChanged()
		{
			if(m_OnPositionChangedDelegate != null)
			{
				m_OnPositionChangedDelegate();
				return;
			}
		}
		public void OnDeactivate()
		{
			if(m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate();
				return;
			}
		}
		public void OnActivate()
		{
			if(m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
				return;
			}
		}
		/// <summary>
		/// Forwards the selection-changed notification with no arguments, and ignores it while
		/// m_OnSelectionChangedDelegate is null.
		/// </summary>
		public void OnSelectionChanged()
		{
			if(m_OnSelectionChangedDelegate != null)
			{
				m_OnSelectionChangedDelegate();
				return;
			}
		}
		/// <summary>
		/// Starts with every delegate null and the cookie at 0, so a fresh helper ignores all
		/// notifications until one of its fields is assigned.
		/// </summary>
		internal IAttributeWindowEvents_SinkHelper() 
		{
			m_dwCookie = 0;
			m_OnPositionChangedDelegate = null;
			m_OnDeactivateDelegate = null;
			m_OnActivateDelegate = null;
			m_OnSelectionChangedDelegate = null;
		}
	}
}
