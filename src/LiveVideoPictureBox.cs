/*
 * Turns mouse input on a video picture box into calls on WinCanCOMM for the on-screen object
 * chosen through OSDMouseObject. A left press starts wheel handling and, unless Ctrl is held, drag
 * tracking. Mouse moves only raise a flag, and a 100 ms timer sends the current cursor position
 * when that flag is set, so at most one move call goes out per tick. The wheel is scaled per
 * notch, and a left release sends one ExecuteFunction call and ends both modes. SetReferingObjects
 * must run before the first press on an object, because it creates the timer that the press
 * handler starts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX
{
    public class LiveVideoPictureBox : System.Windows.Forms.PictureBox
    {
		// Private Objekte
		#region Membervariablen
        private WinCanCOMM m_WinCanCOMM;    //Referenz auf u.a. die Live-Videospiegelung (ausgelgt in WinCanCOMM)
        private clsVCR m_VCR;               //Referenz auf den gleichzeitig laufeden VCR 
        private bool m_MoveActive;          //Flag für Bewegungserkennung im Bild
        private bool m_WheelActive;         //Flag für Mausrad im Bild
        private WinCanCOMM.OSDObjects m_MouseObject;   //Aktives Mausobjekt: Zähler, Video, Kamera, Schieber
        /// <summary>
        /// Set by the press itself and by moves during a drag, and cleared by the tick after it
        /// sends a position; this folds many moves into one call per tick.
        /// </summary>
        private bool m_NewMousePos;         //Flag für neue Mausposition (Y-Koordinate)
        private Timer m_TimerMouseMove;     //Timer zur verzgögerten Bewegungserkennung

        /// <summary>
        /// Guards Dispose so that handlers are unhooked and the timer is released only on the first
        /// call.
        /// </summary>
        private bool IsDisposed_VideoContainer;
        #endregion

		// Konstruktor etc.
		#region Konstruktor/Destruktor und Initialisierungsroutinen
        public LiveVideoPictureBox()
            : base()
        {
            m_WinCanCOMM = null;	    //Referenz-Objekt auf WinCanCOMM
            m_VCR = null;				//Referenz-Objekt auf clsVCR
            m_MoveActive = false;
            m_WheelActive = false;
            // Zero means no object is selected; the mouse handlers return early while it stays
            // zero.
            m_MouseObject = 0;
            m_TimerMouseMove = null;

            IsDisposed_VideoContainer = false;

            this.Initialize();
        }

        //-----------------------------------------------------------------------------------
		private void Initialize()
		{
			// Feinschliff, erst am Ende aufrufen
			if(!this.DesignMode)
			{
               // Handlers are not attached at design time, so the designer never runs mouse code
               // that needs WinCanCOMM.
               this.InitializeEventHandlers();
			}
		}

        //-----------------------------------------------------------------------------------
        private void InitializeEventHandlers()
		{
			this.MouseDown += new MouseEventHandler(this.LiveVideoPictureBox_MouseDown);
			this.MouseMove += new MouseEventHandler(this.LiveVideoPictureBox_MouseMove);
			this.MouseUp += new MouseEventHandler(this.LiveVideoPictureBox_MouseUp);
			this.MouseWheel += new MouseEventHandler(this.LiveVideoPictureBox_MouseWheel);
			this.Resize += new EventHandler(this.LiveVideoPictureBox_Resize);
		}

        //-----------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(IsDisposed_VideoContainer) return;
			IsDisposed_VideoContainer = true;

			if(disposing)
			{
				this.MouseDown -= new MouseEventHandler(this.LiveVideoPictureBox_MouseDown);
				this.MouseMove -= new MouseEventHandler(this.LiveVideoPictureBox_MouseMove);
				this.MouseUp -= new MouseEventHandler(this.LiveVideoPictureBox_MouseUp);
				this.MouseWheel -= new MouseEventHandler(this.LiveVideoPictureBox_MouseWheel);
				this.Resize -= new EventHandler(this.LiveVideoPictureBox_Resize);
		
				if(m_TimerMouseMove != null)
				{
					m_TimerMouseMove.Stop();
					// Removing with a fresh delegate works because delegates compare equal by
					// target and method.
					m_TimerMouseMove.Tick -= new EventHandler(this.TimerMouseMove_Tick);
					m_TimerMouseMove.Dispose();
				}
			}
            
			base.Dispose(disposing);
		}

        #endregion

		// Private Routinen
		#region Event-Handler

        //-----------------------------------------------------------------------------------
		private void LiveVideoPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Without a selected object the press does nothing, not even taking focus.
			if(m_MouseObject == 0)	return;
						
			// Taking focus lets this box receive the wheel events that follow.
			this.Select();
			if(e.Button == MouseButtons.Left) 
			{
				m_WheelActive = true;
				
				// With Ctrl held, the press arms only the wheel, and drag tracking and the timer
				// stay off.
				if(Control.ModifierKeys != Keys.Control)
				{
					m_MoveActive = true;
					// Setting the flag here makes the first tick, 100 ms later, send the cursor
					// position even if the mouse has not moved yet.
					m_NewMousePos = true;
					m_TimerMouseMove.Interval = 100;
					m_TimerMouseMove.Enabled = true;
				}
			}
		}

        //-----------------------------------------------------------------------------------
		private void LiveVideoPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			if(m_TimerMouseMove == null) return;			//Event-Handler noch nicht initialisiert, darf nicht sein!!

			// The timer stops before the object check, so a release ends tracking even if the
			// object was cleared during the drag.
			m_TimerMouseMove.Enabled = false;				//Timer Bewegungserkennung Mausrad/Schiebe-Objekte aus

			if(m_MouseObject == 0) return;
			// Only a left release sends this function, while both flags are reset for any button
			// once an object is set.
			if(e.Button == MouseButtons.Left) m_WinCanCOMM.ExecuteFunction(WinCanCOMM.Functions.ActivateNewMaskeAddLan);

			m_MoveActive = false;
			m_WheelActive = false;
		}

        //-----------------------------------------------------------------------------------
		private void LiveVideoPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_MoveActive) m_NewMousePos = true;
		}

        //-----------------------------------------------------------------------------------
		private void LiveVideoPictureBox_MouseWheel(object sender, MouseEventArgs e)
		{
			if(m_MouseObject == WinCanCOMM.OSDObjects.none) return;

			if(m_WheelActive)
			{				
				// Counter objects move 15 units per notch and others move 1. Delta is
				// integer-divided by 120 before scaling, so one notch up (120) gives 15 or 1, two
				// notches down (-240) give -30 or -2, and a partial delta such as 60 gives 0.
				if(m_MouseObject == WinCanCOMM.OSDObjects.CounterSchedule ||
					m_MouseObject == WinCanCOMM.OSDObjects.CounterTooltip ||
					m_MouseObject == WinCanCOMM.OSDObjects.CounterSchedule_ZOOM ||
					m_MouseObject == WinCanCOMM.OSDObjects.CounterTooltip_ZOOM)
					m_WinCanCOMM.GraObjExecuteFunction(WinCanCOMM.Functions.GraObjMouseWheel,m_MouseObject,(float)(e.Delta / 120 * 15),null);			
				else
					m_WinCanCOMM.GraObjExecuteFunction(WinCanCOMM.Functions.GraObjMouseWheel,m_MouseObject,(float)(e.Delta / 120),null);				
			}
		}

        //-----------------------------------------------------------------------------------
		private void TimerMouseMove_Tick(object sender, System.EventArgs e)
		{
			if(m_NewMousePos)
			{
				// Reads the live cursor position in client coordinates rather than a stored event
				// point; ClientSize is passed along so the receiver can relate the point to the
				// visible area.
				Point point = this.PointToClient(Control.MousePosition);
				m_WinCanCOMM.GraObjExecuteFunction(WinCanCOMM.Functions.GraObjMouseMove,m_MouseObject,this.ClientSize,point);			
				m_NewMousePos = false;
			}
		}

        //-----------------------------------------------------------------------------------
		private void LiveVideoPictureBox_Resize(object sender, EventArgs e)
		{
			// Repaints at once after a size change.
			this.Refresh();
		}

        #endregion

		// Public Routinen
		#region public functions

        //-----------------------------------------------------------------------------------
		// gibt dem BildContainer Referenzen auf wichtige Objekte
        public void SetReferingObjects(WinCanCOMM comm, clsVCR vcr)
		{
			// The timer is paused while references are swapped so no tick reaches WinCanCOMM in
			// between, and it stays off until the next left press.
			if(m_TimerMouseMove != null) m_TimerMouseMove.Enabled = false;

			if(m_WinCanCOMM != null)	m_WinCanCOMM = null;
			if(m_VCR != null)			m_VCR = null;

			m_WinCanCOMM = comm;		//Referenz-Objekt auf WinCanCOMM
			m_VCR = vcr;				//Referenz-Objekt auf clsVCR
			
			// The timer is created once, so later calls only replace the references and keep the
			// existing timer with its single Tick subscription.
			if(m_TimerMouseMove == null)
			{
				//Maus-Bewegungserkennung für Mausräder und Schiebe-Objekte
				m_TimerMouseMove = new Timer();
				m_TimerMouseMove.Enabled = false;								
				m_TimerMouseMove.Interval = 100;
				m_TimerMouseMove.Tick += new EventHandler(this.TimerMouseMove_Tick);
			}
		}

        //-----------------------------------------------------------------------------------
		public WinCanCOMM.OSDObjects OSDMouseObject
		{
            // The caller sets which object the mouse drives; changing it does not reset a drag
            // that is already running.
            get { return m_MouseObject; }
			set { m_MouseObject = value; }
		}

		#endregion
	}
}
