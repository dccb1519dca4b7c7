/*
 * Slides a ConcealablePanel between an on-screen showing point and an off-screen hiding point,
 * both placed by the chosen EHidingLocation relative to the panel's parent. Show and Hide either
 * snap the panel to an end point and stop the timer at once, or set a MOVING state and start a 10
 * ms System.Timers.Timer. Each tick reaches Update through a static handler and moves the panel at
 * a fixed speed toward the end point that matches the state. Once the panel is within one step, it
 * snaps there and motion stops. The end points depend on the panel and parent sizes, so
 * SetHidingLocation must be called again whenever those sizes change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using Timer = System.Timers.Timer;

namespace MapEditor
{
    public partial class ControlConcealer
    {
        /// <summary>
        /// IsShowing groups SHOWN with MOVING_TO_SHOW and IsHiding groups HIDDEN with
        /// MOVING_TO_HIDE, and that grouping decides which end point Update slides toward.
        /// </summary>
        public enum EState
        {
            HIDDEN,
            SHOWN,
            MOVING_TO_HIDE,
            MOVING_TO_SHOW,
        }

        private ConcealablePanel m_pPanel;                      //  Our Control
        private EState m_eState;                                //  This objects state
        private EHidingLocation m_eHidingLocation;              //  The location at which it is hidden

        /// <summary>
        /// Both points are computed only while the panel has a parent; otherwise they keep their
        /// last values, which start at 0,0.
        /// </summary>
        private Point m_xShowingLocation;                       //  The on-screen location of the Control when its showing
        private Point m_xHidingLocation;                        //  The off-screen location of the Control when its hiding
        /// <summary>
        /// Update returns at once while this is false, so ticks that arrive after motion stops move
        /// nothing.
        /// </summary>
        private bool m_bIsMotionEnabled;                        //  Are we updating the Control location?

        /// <summary>
        /// Created on the first EnableMotion(true) and reused after that.
        /// </summary>
        private ConcealerTimer m_pUpdateTimer;
        /// <summary>
        /// Time of the last tick, used to work out how many seconds each tick covers.
        /// </summary>
        private DateTime m_xPrevUpdateTime;
        /// <summary>
        /// Both travel values are recomputed on every tick as the offset still left to the target.
        /// </summary>
        private float m_fTravelX;                               //  How far we want to travel in X
        private float m_fTravelY;                               //  How far we want to travel in Y

        /// <summary>
        /// The timer carries a reference back to its concealer so the static tick handler can tell
        /// which concealer to update.
        /// </summary>
        private class ConcealerTimer : Timer
        {
            private ControlConcealer m_pOwner;

            public ConcealerTimer(ControlConcealer pConcealer)
            {
                m_pOwner = pConcealer;
            }

            public ControlConcealer Owner
            {
                get
                {
                    return (m_pOwner);
                }
            }
        };

        ///////////////////////////////////////////////////////////////////////////

        public ControlConcealer(ConcealablePanel pPanel, EHidingLocation eHidingLocation)
        {
            //  Store the panel
            m_pPanel = pPanel;

            //  Start without any motion
            m_bIsMotionEnabled = false;
            // The state starts as MOVING_TO_SHOW but no motion is enabled, so the panel stays put
            // until Show or Hide is called. Show(false) will start a slide because the state is
            // not SHOWN.
            m_fTravelX = 0;
            m_fTravelY = 0;

            //  Always start by showing the control
            m_eState = EState.MOVING_TO_SHOW;

            //  Update where we should be hiding
            SetHidingLocation(eHidingLocation);

			//  Get the current time
			this.m_xPrevUpdateTime = DateTime.Now;
        }

		///////////////////////////////////////////////////////////////////////////

		public void SetHidingLocation( EHidingLocation eHidingLocation )
		{
			// The two end points do not depend on each other, so the order of the two
			// recalculations does not matter.
			m_eHidingLocation = eHidingLocation;
			RecalculateHidingLocation();
			RecalculateShowingLocation();
		}

		///////////////////////////////////////////////////////////////////////////

		public EHidingLocation GetHidingLocation()
		{
			// ConcealablePanel passes this straight back to SetHidingLocation on resize, which
			// recomputes both end points for the same location.
			return( m_eHidingLocation );
		}

        ///////////////////////////////////////////////////////////////////////////

        public void Show( bool bInstant )
        {
            // An instant show sets SHOWN and places the panel, then clears the motion flag and
            // stops the timer so no later tick moves it again.
            if (bInstant)
            {
                m_eState = EState.SHOWN;
                m_pPanel.Location = m_xShowingLocation;

                m_bIsMotionEnabled = false;
                if (null != m_pUpdateTimer)
                {
                    m_pUpdateTimer.Stop();
                }
            }
            else
            {
                // Showing an already shown panel does nothing. From HIDDEN or MOVING_TO_HIDE the
                // state flips, and the next tick slides from wherever the panel is now, which
                // reverses a slide partway.
                if (m_eState != EState.SHOWN)
                {
                    m_eState = EState.MOVING_TO_SHOW;
                    EnableMotion(true);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void Hide( bool bInstant )
        {
            // An instant hide mirrors an instant show: the panel is placed off-screen, the state
            // becomes HIDDEN, and motion stops.
            if (bInstant)
            {
                m_eState = EState.HIDDEN;
                m_pPanel.Location = m_xHidingLocation;

                m_bIsMotionEnabled = false;
                if (null != m_pUpdateTimer)
                {
                    m_pUpdateTimer.Stop();
                }
            }
            else
            {
                // As in Show, a hide that is already complete is ignored, and a slide toward the
                // showing point turns round from the panel's current position.
                if (m_eState != EState.HIDDEN)
                {
                    m_eState = EState.MOVING_TO_HIDE;
                    EnableMotion(true);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public bool IsShowing()
        {
            // A slide under way toward the showing point counts as showing, which is what makes
            // Update aim at the showing point.
            return ((m_eState == EState.SHOWN) || (m_eState == EState.MOVING_TO_SHOW));
        }

        ///////////////////////////////////////////////////////////////////////////

        public bool IsHiding()
        {
            return ((m_eState == EState.HIDDEN) || (m_eState == EState.MOVING_TO_HIDE));
        }

        ///////////////////////////////////////////////////////////////////////////

        public void EnableMotion(bool bEnable)
        {
            // The flag is set before the timer starts, so the first tick is not rejected by
            // Update.
            m_bIsMotionEnabled = bEnable;

            if (bEnable)
            {
                // The handler is attached only when the timer is created, so enabling motion again
                // does not add a second handler.
                if (null == m_pUpdateTimer)
                {
                    m_pUpdateTimer = new ConcealerTimer(this);
                    // At 800 pixels per second, a 10 ms tick covers 8 pixels.
                    m_pUpdateTimer.Interval = 10;
                    m_pUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerTick);
                }
                m_pUpdateTimer.Start();
            }
            else
            {
                if (null != m_pUpdateTimer)
                {
                    m_pUpdateTimer.Stop();
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        private void RecalculateShowingLocation()
        {
            // Every showing point keeps a 5 pixel margin from the parent's edges. For TOP_RIGHT,
            // with a parent 800 wide and a panel 200 wide, X = 800 + (-5 - 200) = 595, which puts
            // the panel's right edge 5 pixels inside the parent.
            if (null != m_pPanel && null != m_pPanel.Parent)
            {
                switch (m_eHidingLocation)
                {
                    case EHidingLocation.LEFT_UPPER:
                        {
                            m_xShowingLocation.X = 5;
                            m_xShowingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.LEFT_CENTRE:
                        {
                            m_xShowingLocation.X = 5;
                            // Centring uses integer division. A parent 600 high with a panel 100
                            // high gives Y = (600 - 100) / 2 = 250.
                            m_xShowingLocation.Y = (m_pPanel.Parent.Height - m_pPanel.Height) / 2;
                        }
                        break;
                    case EHidingLocation.LEFT_LOWER:
                        {
                            m_xShowingLocation.X = 5;
                            m_xShowingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;

                    // TOP_LEFT has the same showing point as LEFT_UPPER; the two differ only in
                    // their hiding point, above the parent here and left of it there.
                    case EHidingLocation.TOP_LEFT:
                        {
                            m_xShowingLocation.X = 5;
                            m_xShowingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.TOP_CENTRE:
                        {
                            m_xShowingLocation.X = (m_pPanel.Parent.Width - m_pPanel.Width) / 2;
                            m_xShowingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.TOP_RIGHT:
                        {
                            m_xShowingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xShowingLocation.Y = 5;
                        }
                        break;

                    // RIGHT_UPPER shares its showing point with TOP_RIGHT; only the direction of
                    // the slide differs.
                    case EHidingLocation.RIGHT_UPPER:
                        {
                            m_xShowingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xShowingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.RIGHT_CENTRE:
                        {
                            m_xShowingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xShowingLocation.Y = (m_pPanel.Parent.Height - m_pPanel.Height) / 2;
                        }
                        break;
                    case EHidingLocation.RIGHT_LOWER:
                        {
                            m_xShowingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xShowingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;

                    case EHidingLocation.BOTTOM_LEFT:
                        {
                            m_xShowingLocation.X = 5;
                            m_xShowingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;
                    case EHidingLocation.BOTTOM_CENTRE:
                        {
                            m_xShowingLocation.X = (m_pPanel.Parent.Width - m_pPanel.Width) / 2;
                            m_xShowingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;
                    case EHidingLocation.BOTTOM_RIGHT:
                        {
                            m_xShowingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xShowingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        private void RecalculateHidingLocation()
        {
            // Each hiding point lies 5 pixels beyond the edge named by the first word of the
            // location. Its other coordinate equals the matching showing point's, so every slide
            // runs along one axis only.
            if (null != m_pPanel && null != m_pPanel.Parent)
            {
                switch (m_eHidingLocation)
                {
                    case EHidingLocation.LEFT_UPPER:
                        {
                            // With a panel 200 wide, X = -5 - 200 = -205, so the panel's right
                            // edge sits 5 pixels left of the parent's left edge.
                            m_xHidingLocation.X = -5 - m_pPanel.Width;
                            m_xHidingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.LEFT_CENTRE:
                        {
                            m_xHidingLocation.X = -5 - m_pPanel.Width;
                            m_xHidingLocation.Y = (m_pPanel.Parent.Height - m_pPanel.Height) / 2;
                        }
                        break;
                    case EHidingLocation.LEFT_LOWER:
                        {
                            m_xHidingLocation.X = -5 - m_pPanel.Width;
                            m_xHidingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;

                    case EHidingLocation.TOP_LEFT:
                        {
                            m_xHidingLocation.X = 5;
                            // With a panel 100 high, Y = -105, so its bottom edge sits 5 pixels
                            // above the parent.
                            m_xHidingLocation.Y = -5 - m_pPanel.Height;
                        }
                        break;
                    case EHidingLocation.TOP_CENTRE:
                        {
                            m_xHidingLocation.X = (m_pPanel.Parent.Width - m_pPanel.Width) / 2;
                            m_xHidingLocation.Y = -5 - m_pPanel.Height;
                        }
                        break;
                    case EHidingLocation.TOP_RIGHT:
                        {
                            m_xHidingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xHidingLocation.Y = -5 - m_pPanel.Height;
                        }
                        break;

                    case EHidingLocation.RIGHT_UPPER:
                        {
                            // With a parent 800 wide, X = 805, so the panel's left edge sits 5
                            // pixels past the parent's right edge.
                            m_xHidingLocation.X = m_pPanel.Parent.Width + 5;
                            m_xHidingLocation.Y = 5;
                        }
                        break;
                    case EHidingLocation.RIGHT_CENTRE:
                        {
                            m_xHidingLocation.X = m_pPanel.Parent.Width + 5;
                            m_xHidingLocation.Y = (m_pPanel.Parent.Height - m_pPanel.Height) / 2;
                        }
                        break;
                    case EHidingLocation.RIGHT_LOWER:
                        {
                            m_xHidingLocation.X = m_pPanel.Parent.Width + 5;
                            m_xHidingLocation.Y = m_pPanel.Parent.Height + (-5 - m_pPanel.Height);
                        }
                        break;

                    case EHidingLocation.BOTTOM_LEFT:
                        {
                            m_xHidingLocation.X = 5;
                            // With a parent 600 high, Y = 605, so the panel's top edge sits 5
                            // pixels below the parent.
                            m_xHidingLocation.Y = m_pPanel.Parent.Height + 5;
                        }
                        break;
                    case EHidingLocation.BOTTOM_CENTRE:
                        {
                            m_xHidingLocation.X = (m_pPanel.Parent.Width - m_pPanel.Width) / 2;
                            m_xHidingLocation.Y = m_pPanel.Parent.Height + 5;
                        }
                        break;
                    case EHidingLocation.BOTTOM_RIGHT:
                        {
                            m_xHidingLocation.X = m_pPanel.Parent.Width + (-5 - m_pPanel.Width);
                            m_xHidingLocation.Y = m_pPanel.Parent.Height + 5;
                        }
                        break;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        private static void OnTimerTick(Object source, System.Timers.ElapsedEventArgs e )
        {
            // Elapsed is attached only to ConcealerTimer instances, so the sender is always one.
            // With no SynchronizingObject set, the event is raised on a thread-pool thread, and
            // SignalTime becomes the time of this tick.
            ConcealerTimer pTimer = (ConcealerTimer)source;
            if (null != pTimer)
            {
                ControlConcealer pConcealer = pTimer.Owner;
                if (null != pConcealer)
                {
                    pConcealer.Update(e.SignalTime);
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        private const float SLIDE_SPEED = 800.0f;               //  Pixels per second
        /// <summary>
        /// At SLIDE_SPEED, one tick can move the panel at most 800 * 0.05 = 40 pixels.
        /// </summary>
        private const float MAX_TICK_SECONDS = 0.05f;           //  Longest time one tick may cover

        /// <summary>
        /// Moves the panel one step towards the end point of the current slide, and ends the slide
        /// there. Runs on the timer's thread, so the panel is moved through Invoke.
        /// </summary>
        private void Update(DateTime xCurrentTime)
        {
            // Ticks already queued when motion stops can still arrive, and this check makes them
            // do nothing.
            if (!m_bIsMotionEnabled)
            {
                return;
            }

            //  The first tick after a pause would otherwise cover the whole pause
            float fElapsedSeconds = Math.Min((float)(xCurrentTime - m_xPrevUpdateTime).TotalSeconds, MAX_TICK_SECONDS);
            m_xPrevUpdateTime = xCurrentTime;

            // The target comes from the state on every tick, so a Show or Hide made partway
            // through a slide takes effect on the next tick.
            Point xTarget = IsShowing() ? m_xShowingLocation : m_xHidingLocation;
            Point xLocation = m_pPanel.Location;

            //  What is left of the slide, and how much of it this tick covers
            m_fTravelX = xTarget.X - xLocation.X;
            m_fTravelY = xTarget.Y - xLocation.Y;
            // Moving along the straight line to the target keeps the speed the same even when the
            // path is diagonal.
            float fDistance = (float)Math.Sqrt(m_fTravelX * m_fTravelX + m_fTravelY * m_fTravelY);
            // A 0.01 second tick gives a step of 8 pixels. On a 300 pixel slide the panel moves 8
            // pixels for 37 ticks, leaving 4, and the 38th tick snaps it to the target.
            float fStep = SLIDE_SPEED * fElapsedSeconds;

            // Snapping once within one step avoids overshooting the target, and it also closes any
            // gap left by truncating to whole pixels. The end state is set and the timer stopped
            // before the final position is written below.
            if (fDistance <= fStep)
            {
                xLocation = xTarget;
                m_eState = IsShowing() ? EState.SHOWN : EState.HIDDEN;
                EnableMotion(false);
            }
            else
            {
                // The casts truncate toward zero, so each axis can lose up to one pixel per tick,
                // and a very short tick can move the panel nothing at all. The final snap makes up
                // the difference.
                xLocation.X += (int)(m_fTravelX * fStep / fDistance);
                xLocation.Y += (int)(m_fTravelY * fStep / fDistance);
            }

            // Control.Invoke runs UpdateLocation on the thread that owns the panel and blocks this
            // timer thread until it has finished.
            m_pPanel.Invoke(new MyDelegate(m_pPanel.UpdateLocation), xLocation);
        }

        ///////////////////////////////////////////////////////////////////////////
    }
}
