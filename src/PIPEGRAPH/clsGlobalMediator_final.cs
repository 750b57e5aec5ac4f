/*
 * Routes click and distance notifications between views through one shared mediator instance
 * obtained with GetInstance. Callers raise events through the On methods, which pack a key, a
 * project and optional distance data into WCEventArgs. The mediator subscribes to node, lateral
 * and section clicks in its own constructor, so those clicks select the matching object in the
 * given project. Observation clicks and distance changes reach only outside subscribers.
 */
using System;
using TORLATIX.WinCan;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
	public sealed class WCMediator
	{
		//klassische Variante einer Singleton-Instanz
		private static readonly WCMediator m_instance = new WCMediator();

        /// distanceType of distance changes sent by the 3D view.
        public const string SENDER_ID_3D = "WinCan3D";
		
		// Typsichere Deklaration
        public event EventHandler<WCEventArgs> NodeClick;
        public event EventHandler<WCEventArgs> LateralClick;
        public event EventHandler<WCEventArgs> SectionClick;
        public event EventHandler<WCEventArgs> SectionObservationClick;
        public event EventHandler<WCEventArgs> DistanceChanged;
		
		private WCMediator()
		{
            this.NodeClick += new EventHandler<WCEventArgs>(WCProject_JumpToNode);
            this.LateralClick += new EventHandler<WCEventArgs>(WCProject_JumpToSectionOrLateral);
            // Laterals and sections share one handler, so lateral keys are also looked up as
            // sections.
            this.SectionClick += new EventHandler<WCEventArgs>(WCProject_JumpToSectionOrLateral);
		}
		
        /// <summary>
        /// Each On method checks for subscribers before raising; for the three click events wired
        /// in the constructor the list is never empty.
        /// </summary>
        public void OnNodeClick(object sender, Guid key, WCProject wcProject)
        {
            if (this.NodeClick != null)
                this.NodeClick(sender, new WCEventArgs(key, wcProject));
        }
        public void OnLateralClick(object sender, Guid key, WCProject wcProject)
        {
            if (this.LateralClick != null)
                this.LateralClick(sender, new WCEventArgs(key, wcProject));
        }
        public void OnSectionClick(object sender, Guid key, WCProject wcProject)
        {
            if (this.SectionClick != null)
                this.SectionClick(sender, new WCEventArgs(key, wcProject));
        }
        public void OnSectionObservationClick(object sender, Guid key, WCProject wcProject)
        {
            if (this.SectionObservationClick != null)
                this.SectionObservationClick(sender, new WCEventArgs(key, wcProject));
        }
        public void OnDistanceChanged(object sender, float distance ,float clockH ,string distanceType ,Guid objectPK, WCProject wcProject)
        {
            if (this.DistanceChanged != null)
                this.DistanceChanged(sender, new WCEventArgs(distance,clockH,distanceType,objectPK,wcProject));
        }

		public static WCMediator GetInstance()
		{
			return m_instance;
		}		

        /// <summary>
        /// A null project or a key with no matching section leaves the selection unchanged.
        /// </summary>
        private void WCProject_JumpToSectionOrLateral(object sender, WCEventArgs e)
        {
            if (e.wcProject == null) 
                return;

            Guid key = e.key;
            TORLATIX.WinCan.Business.Section testSection = e.wcProject.UserDatabase.FindSectionByPK(key);

            if (testSection != null)
            {
                e.wcProject.CallSelectObjectForAny(testSection);
            }
        }

        /// <summary>
        /// Same lookup as for sections, done against nodes; no match means no selection.
        /// </summary>
        private void WCProject_JumpToNode(object sender, WCEventArgs e)
        {
            if (e.wcProject == null) 
                return;

            Guid key = e.key;
            TORLATIX.WinCan.Business.Node testNode = e.wcProject.UserDatabase.FindNodeByPK(key);

            if (testNode != null)
            {
                e.wcProject.CallSelectObjectForAny(testNode);
            }
        }
	}

    public class WCEventArgs : EventArgs
    {
        public WCProject wcProject;
        public Guid key;
        public float distance;
        public float clockH;
        public string distanceType;
        public WCEventArgs(Guid key, WCProject wcProject)
        {
            this.key = key;
            this.wcProject = wcProject;
        }
        /// <summary>
        /// Distance constructor. The object key is stored in key, while the key-only constructor
        /// leaves distance and clockH at zero and distanceType null.
        /// </summary>
        public WCEventArgs(float distance, float clockH, string distanceType, Guid objectPK, WCProject wcProject)
        {
            this.distance = distance;
            this.clockH = clockH;
            this.distanceType = distanceType;
            this.key = objectPK;
            this.wcProject = wcProject;
        }
    }
}
