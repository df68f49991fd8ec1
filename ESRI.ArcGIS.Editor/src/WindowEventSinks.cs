using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// With ClassInterface None, COM gets no generated class interface, so the connection point
	/// reaches the helper only through ITraverseWindowEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITraverseWindowEvents_SinkHelper : ITraverseWindowEvents
	{
		/// <summary>
		/// Each helper serves one subscription: the provider sets one of these fields and leaves
		/// the rest null.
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
		/// Cookie returned by Advise. It stays 0 until the provider advises this helper.
		/// </summary>
		public int m_dwCookie;
		public void OnPositionChanged()
		{
			// The cast to object makes this a plain reference test. A null delegate means this
			// helper serves another event, so the call is dropped.
			if((object)m_OnPositionChangedDelegate != null)
			{
				m_OnPositionChangedDelegate();
				return;
			}
		}
		public void OnDeactivate()
		{
			if((object)m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate();
				return;
			}
		}
		public void OnActivate()
		{
			if((object)m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
				return;
			}
		}
		public void OnSetFinishPoint()
		{
			if((object)m_OnSetFinishPointDelegate != null)
			{
				m_OnSetFinishPointDelegate();
				return;
			}
		}
		public void OnSetStartPoint()
		{
			if((object)m_OnSetStartPointDelegate != null)
			{
				m_OnSetStartPointDelegate();
				return;
			}
		}
		public void OnLoadTraverse()
		{
			if((object)m_OnLoadTraverseDelegate != null)
			{
				m_OnLoadTraverseDelegate();
				return;
			}
		}
		public void OnAddCourse()
		{
			if((object)m_OnAddCourseDelegate != null)
			{
				m_OnAddCourseDelegate();
				return;
			}
		}
		public void OnChangeCurveDirectionType()
		{
			if((object)m_OnChangeCurveDirectionTypeDelegate != null)
			{
				m_OnChangeCurveDirectionTypeDelegate();
				return;
			}
		}
		public void OnChangeTurnDirection()
		{
			if((object)m_OnChangeTurnDirectionDelegate != null)
			{
				m_OnChangeTurnDirectionDelegate();
				return;
			}
		}
		/// <summary>
		/// The int argument goes to the handler unchanged.
		/// </summary>
		public void OnChangeCurveParameter(int a)
		{
			if((object)m_OnChangeCurveParameterDelegate != null)
			{
				m_OnChangeCurveParameterDelegate(a);
				return;
			}
		}
		public void OnSetFocusToMeasure(int a)
		{
			if((object)m_OnSetFocusToMeasureDelegate != null)
			{
				m_OnSetFocusToMeasureDelegate(a);
				return;
			}
		}
		public void OnChangeCourseType()
		{
			if((object)m_OnChangeCourseTypeDelegate != null)
			{
				m_OnChangeCourseTypeDelegate();
				return;
			}
		}
		/// <summary>
		/// Only this assembly can create helpers. Every delegate starts null, so a notification
		/// without a handler does nothing.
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
	/// Exposes the traverse window's notifications as .NET events by advising one sink helper per
	/// handler on a single connection point.
	/// </summary>
	internal sealed class ITraverseWindowEvents_EventProvider : ITraverseWindowEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
			// Id of the outgoing event interface whose connection point is requested.
			// FindConnectionPoint matches on these exact bytes.
			System.Guid tempid = new System.Guid(new byte[]{79,151,47,230,186,210,13,70,188,142,214,169,76,121,63,119});
			// The UCOM wrapper turns a failing HRESULT into an exception. In that case
			// m_ConnectionPoint stays null and no helper is advised.
			m_ConnectionPointContainer.FindConnectionPoint(ref tempid,out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)(tempConnectionPoint);
			// Init runs only while m_ConnectionPoint is null, and removing the last handler has
			// already dropped the old list, so a fresh one is started here.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public event ITraverseWindowEvents_OnPositionChangedEventHandler OnPositionChanged
		{
			add
			{
				// One lock covers the shared helper list and connection point for every event of
				// this provider, so adds and removes of different events cannot interleave.
				lock(this)
				{
					// The connection point is looked up on the first add, and again after the last
					// handler was removed, because removal sets it to null.
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					// There is one helper per subscribed handler, each with its own cookie. Only
					// this event's delegate field is set, so the helper ignores every other
					// notification.
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					// The helper is advised before its delegate is stored. The null checks in the
					// helper make any notification arriving in that gap a no-op.
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					// The cookie is kept on the helper because Unadvise needs exactly this value.
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnPositionChangedDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					// If no helper holds this handler, the loop ends with nothing changed and the
					// connection point stays advised.
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						// Equals on a delegate compares target and method, so a different delegate
						// instance for the same method and object still matches. Only the first
						// matching helper is removed, so a handler added twice needs two removes.
						if((object)tempSinkHelper.m_OnPositionChangedDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnPositionChangedDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
							// eventSinkCount was read before RemoveAt, so 1 here means the list is
							// now empty. The connection point is released and both fields are
							// cleared, so the next add runs Init again.
							if(eventSinkCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop stops right after RemoveAt, so it never indexes the
							// shortened list with the old count.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same add and remove scheme as OnPositionChanged, keyed on m_OnDeactivateDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnDeactivateEventHandler OnDeactivate
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnDeactivateDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnDeactivateDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnDeactivateDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnActivateDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnActivateEventHandler OnActivate
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnActivateDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnActivateDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnActivateDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnSetFinishPointDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnSetFinishPointEventHandler OnSetFinishPoint
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnSetFinishPointDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnSetFinishPointDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnSetFinishPointDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnSetStartPointDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnSetStartPointEventHandler OnSetStartPoint
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnSetStartPointDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnSetStartPointDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnSetStartPointDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnLoadTraverseDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnLoadTraverseEventHandler OnLoadTraverse
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnLoadTraverseDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnLoadTraverseDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnLoadTraverseDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnAddCourseDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnAddCourseEventHandler OnAddCourse
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnAddCourseDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnAddCourseDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnAddCourseDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnChangeCurveDirectionTypeDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler OnChangeCurveDirectionType
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnChangeCurveDirectionTypeDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnChangeCurveDirectionTypeDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnChangeCurveDirectionTypeDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnChangeTurnDirectionDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeTurnDirectionEventHandler OnChangeTurnDirection
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnChangeTurnDirectionDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnChangeTurnDirectionDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnChangeTurnDirectionDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnChangeCurveParameterDelegate. The handler receives the int
		/// passed by the window.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeCurveParameterEventHandler OnChangeCurveParameter
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnChangeCurveParameterDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnChangeCurveParameterDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnChangeCurveParameterDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnSetFocusToMeasureDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnSetFocusToMeasureEventHandler OnSetFocusToMeasure
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnSetFocusToMeasureDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnSetFocusToMeasureDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnSetFocusToMeasureDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// Same scheme, keyed on m_OnChangeCourseTypeDelegate.
		/// </summary>
		public event ITraverseWindowEvents_OnChangeCourseTypeEventHandler OnChangeCourseType
		{
			add
			{
				lock(this)
				{
					if((object)m_ConnectionPoint == null)
					{
						Init();
					}
					ITraverseWindowEvents_SinkHelper tempSinkHelper = new ITraverseWindowEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(tempSinkHelper,out cookie);
					tempSinkHelper.m_dwCookie = cookie;
					tempSinkHelper.m_OnChangeCourseTypeDelegate = value;
					m_aEventSinkHelpers.Add(tempSinkHelper);
				}
			}
			remove
			{
				lock(this)
				{
					int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int index = 0;index < eventSinkCount;++index)
					{
						ITraverseWindowEvents_SinkHelper tempSinkHelper = (ITraverseWindowEvents_SinkHelper)(m_aEventSinkHelpers[index]);
						if((object)tempSinkHelper.m_OnChangeCourseTypeDelegate != null && ((MulticastDelegate)tempSinkHelper.m_OnChangeCourseTypeDelegate).Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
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
		/// The cast throws InvalidCastException if instance is not a connection point container. No
		/// COM call is made until the first handler is added.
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
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((ITraverseWindowEvents_SinkHelper)helper).m_dwCookie);
			}
			System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Attribute window counterpart of the traverse helper: one delegate field per helper is set,
	/// and the cookie is kept for Unadvise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IAttributeWindowEvents_SinkHelper : IAttributeWindowEvents
	{
		public IAttributeWindowEvents_OnPositionChangedEventHandler m_OnPositionChangedDelegate;
		public IAttributeWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public IAttributeWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public IAttributeWindowEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
		/// <summary>
		/// Cookie returned by Advise. It stays 0 until the helper is advised.
		/// </summary>
		public int m_dwCookie;
		public void OnPositionChanged()
		{
			// Reference test against null. An unset delegate means this helper serves another
			// event.
			if((object)m_OnPositionChangedDelegate != null)
			{
				m_OnPositionChangedDelegate();
				return;
			}
		}
		public void OnDeactivate()
		{
			if((object)m_OnDeactivateDelegate != null)
			{
				m_OnDeactivateDelegate();
				return;
			}
		}
		public void OnActivate()
		{
			if((object)m_OnActivateDelegate != null)
			{
				m_OnActivateDelegate();
				return;
			}
		}
		public void OnSelectionChanged()
		{
			if((object)m_OnSelectionChangedDelegate != null)
			{
				m_OnSelectionChangedDelegate();
				return;
			}
		}
		/// <summary>
		/// All delegates start null, so notifications with no handler assigned are ignored.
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
