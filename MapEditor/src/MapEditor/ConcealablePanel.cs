/*
 * A user control that hands all showing and hiding to a ControlConcealer, which it creates only
 * once it has been given a parent. Until then Show, Hide and SetHidingLocation do nothing, and
 * IsShowing and IsHiding both return false. When the parent resizes, both end points are
 * recomputed from the new sizes and the panel snaps to whichever end it was heading for. The
 * concealer moves the panel from a timer thread by invoking UpdateLocation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MapEditor
{
    public class ConcealablePanel : UserControl
    {
        ControlConcealer m_pControlConcealer;

        ///////////////////////////////////////////////////////////////////////////

        public ConcealablePanel()
        {
            // If subscribing throws, the finally block disposes the control before the exception
            // leaves the constructor.
            bool bInitialised = false;
            try
            {
                ParentChanged += new EventHandler(OnParentChanged);
                bInitialised = true;
            }
            finally
            {
                if (!bInitialised)
                {
                    base.Dispose(true);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void Show(bool bInstant)
        {
            // The concealer is null until the first parent change, so these calls do nothing
            // before then.
            if (null != m_pControlConcealer)
            {
                m_pControlConcealer.Show(bInstant);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void Hide(bool bInstant)
        {
            if (null != m_pControlConcealer)
            {
                m_pControlConcealer.Hide(bInstant);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void SetHidingLocation(EHidingLocation eHidingLocation)
        {
            if (null != m_pControlConcealer)
            {
                m_pControlConcealer.SetHidingLocation(eHidingLocation);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public bool IsShowing()
        {
            if (null != m_pControlConcealer)
            {
                return (m_pControlConcealer.IsShowing());
            }
            // With no concealer yet, the panel counts as neither showing nor hiding.
            return (false);
        }

        ///////////////////////////////////////////////////////////////////////////

        public bool IsHiding()
        {
            if (null != m_pControlConcealer)
            {
                return (m_pControlConcealer.IsHiding());
            }
            return (false);
        }

		/// <summary>
		/// ControlConcealer.Update calls this through Invoke, so Location is set on the thread that
		/// owns the control.
		/// </summary>
		public void UpdateLocation(Point xNewLocation)
		{
			this.Location = xNewLocation;
		}

        ///////////////////////////////////////////////////////////////////////////

        private void OnParentChanged(object sender, EventArgs e)
        {
            // Each parent change puts the panel back at 0,0 and replaces the concealer with a new
            // one anchored TOP_RIGHT, so any earlier hiding location or state is dropped.
            Point xDefaultLocation = new Point(0, 0);
            Location = xDefaultLocation;
            m_pControlConcealer = new ControlConcealer(this, EHidingLocation.TOP_RIGHT);

            // With a null parent the new concealer cannot compute its end points, so both stay at
            // 0,0 until SetHidingLocation runs again with a parent present.
            if (null != Parent)
            {
                //  Make sure we resize the concealer when the parent form resizes
                if (null != Parent)
                {
                    // The handler goes on the new parent only, so later resizes of that parent
                    // keep the end points in step with its size.
                    Parent.SizeChanged += new EventHandler(OnParentSizeChanged);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        private void OnParentSizeChanged(object sender, EventArgs e)
        {
            if (null != m_pControlConcealer)
            {
                // Setting the same location again is how both end points get recomputed from the
                // new parent size.
                m_pControlConcealer.SetHidingLocation(m_pControlConcealer.GetHidingLocation());

                // IsShowing also counts MOVING_TO_SHOW, so a slide still under way finishes
                // instantly in the direction it was going.
                if (m_pControlConcealer.IsShowing())
                {
                    m_pControlConcealer.Show(true);
                }
                else
                {
                    m_pControlConcealer.Hide(true);
                }
            }
        }
    }
}
