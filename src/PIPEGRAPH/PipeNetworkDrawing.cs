/*
 * Draws one pipe section top-down on a WinForms control as a stack of PipeObjectShape child
 * controls: end symbols, inlet/outlet stubs, the pipe body with segment lines, observation labels,
 * and lateral and abort markers. DrawSection is the entry point. It resets earlier shapes,
 * computes the drawing area and centre x, and lays out the end symbols, which fixes the
 * pixels-per-length factor and the section's top y. It then places labels and markers through
 * GetYPositionFromUnit and finally lets RepositionObsLabels resolve label overlaps and draw
 * connector lines. The symbol factories are delegate fields: InitSymbols sets them by drawing
 * mode, and DrawSection_TopDown may swap them for lateral mode or an aborted inspection. Every
 * shape passed through AddToControl is tracked so ResetGraphic can remove and dispose it before
 * the next draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TORLATIX.WinCan;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
	/// <summary>
	/// shapes for the pipe shapes
	/// </summary>
	public class PipeNetworkDrawing
	{
		/// <summary>
		/// Read on every layout pass (sizes, paddings, alignment), so changes take effect on the
		/// next DrawSection.
		/// </summary>
		public DrawSettings Settings = new DrawSettings();
		private PipeNetwork m_PipeNetwork = null;
		private Control m_Control = null;
		/// <summary>
		/// Created once in the constructor and used only to set quality modes and clear the
		/// background to white before each draw.
		/// </summary>
		private Graphics m_Graphics = null;
		private Size m_DrawSize;
		/// <summary>
		/// Pixels per unit of section length, set by SetFactor_TopDown; 0 when the section length
		/// is not positive, which collapses every position onto the section top.
		/// </summary>
		private float m_FactorHeight;
		private int m_CenterX = 0;
		/// <summary>
		/// Pixel y where the section's length axis starts (position 0), set in DrawSection_TopDown.
		/// </summary>
		private float m_SectionStartY = 0;
		/// <summary>
		/// Length of the last laid-out section; RepositionObsLabels converts it to the bottom pixel
		/// bound for labels.
		/// </summary>
		private float m_SectionLength = 0.1f;
		/// <summary>
		/// Every shape added through AddToControl, so ResetGraphic can remove and dispose it.
		/// </summary>
		List<PipeObjectShape> m_PipeObjectShapes = new List<PipeObjectShape>();
		/// <summary>
		/// Observation label shapes in creation order; RepositionObsLabels resolves overlaps in
		/// exactly this order.
		/// </summary>
		List<PipeObjectShape> m_ObsLabelShapes = new List<PipeObjectShape>();
		ToolTip m_ToolTip = new ToolTip();
		TORLATIX.WinCan.DrawGraph.Section m_CurrentSection = null;
		/// <summary>
		/// Reused when DrawSection is called without observations; starts empty, so a first call
		/// with null draws no labels.
		/// </summary>
		List<object> m_CurrentObs = new List<object>();
		WCProject m_WCProject = null;
		bool m_SectionDrawing = true;
		/// <summary>
		/// Factory delegates for the start and end symbols and for the inlet/outlet stubs;
		/// InitSymbols sets them, and DrawSection_TopDown may overwrite them until the next
		/// ResetGraphic.
		/// </summary>
		Func<TORLATIX.WinCan.DrawGraph.Node, TORLATIX.WinCan.DrawGraph.Section, PipeObjectShape> m_startSymbol = null;
		Func<TORLATIX.WinCan.DrawGraph.Node, TORLATIX.WinCan.DrawGraph.Section, PipeObjectShape> m_endSymbol = null;
		Func<TORLATIX.WinCan.DrawGraph.Node, Guid, PipeObjectShape> m_startInOutletSymbol = null;
		Func<TORLATIX.WinCan.DrawGraph.Node, Guid, PipeObjectShape> m_endInOutletSymbol = null;
		/// <summary>
		/// Both are reset in InitSectionDrawing and then filled by SectionUtil.FindAbortInspection
		/// in DrawSection, before DrawSection_TopDown reads them.
		/// </summary>
		bool m_AbortInspection = false;
		float m_AbortInspectionDistance = 0;
		/// <summary>
		/// Child count of the control taken just before this section's own shapes are added; 12
		/// o'clock lateral and abort shapes are moved to this child index.
		/// </summary>
		int m_StartSymbolIndex = 0;

		/// <summary>
		/// constructor
		/// </summary>
		public PipeNetworkDrawing(PipeNetwork pipeNetwork, Control ctrl, WCProject wcProject, bool sectionDrawing)
		{
			this.m_PipeNetwork = pipeNetwork;
			this.m_Control = ctrl;
			// The Graphics lives as long as this object and is bound to the control passed in
			// here.
			this.m_Graphics = ctrl.CreateGraphics();
			this.m_WCProject = wcProject;
			this.m_SectionDrawing = sectionDrawing;
			// Must run before any drawing, because the symbol delegates are null until it does.
			InitSymbols();
		}

		/// <summary>
		/// Installs the default factories: manholes and inlet/outlet stubs for section drawing,
		/// error symbols and no stubs otherwise. ResetGraphic calls it again, which undoes any
		/// swaps made by DrawSection_TopDown.
		/// </summary>
		private void InitSymbols()
		{
			//Symbols can be substituted via delegates
			if (m_SectionDrawing)
			{
				m_startSymbol = CreateShape_Section_Manhole;
				m_endSymbol = CreateShape_Section_Manhole;
				m_startInOutletSymbol = CreateShape_Section_InOutlets;
				m_endInOutletSymbol = CreateShape_Section_InOutlets;
			}
			else
			{
				m_startSymbol = CreateShape_Lateral_SymbolError;
				m_endSymbol = CreateShape_Lateral_SymbolError;
				m_startInOutletSymbol = CreateShape_No_InOutlets;
				m_endInOutletSymbol = CreateShape_No_InOutlets;
			}
		}

		/// <summary>
		/// When no inlets or outlets are present
		/// </summary>
		private PipeObjectShape CreateShape_No_InOutlets(TORLATIX.WinCan.DrawGraph.Node n, Guid g)
		{
			// A null result makes DrawSection_TopDown skip the stub and leave no room for its
			// height.
			return null;
		}

		/// <summary>
		/// Used as the end symbol when an inspection was aborted; the null result makes the layout
		/// reserve a fixed 15 px instead of an end shape's height.
		/// </summary>
		private PipeObjectShape CreateShape_Nothing(TORLATIX.WinCan.DrawGraph.Node n, TORLATIX.WinCan.DrawGraph.Section section)
		{
			return null;
		}

		/// <summary>
		/// Blank shape the size of a lateral symbol with nothing drawn; with ManholeSize 44 the
		/// rectangle is 66 x 44 and the control 67 x 45.
		/// </summary>
		private PipeObjectShape CreateShape_Empty(TORLATIX.WinCan.DrawGraph.Node n, TORLATIX.WinCan.DrawGraph.Section section)
		{
			Rectangle rectOBJ = new Rectangle(0, 0, (int)(Settings.ManholeSize * 1.5f), (int)Settings.ManholeSize);
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(rectOBJ.Width + 1, rectOBJ.Height + 1);
			shape.Visible = true;
			shape.Left = m_CenterX - rectOBJ.Width / 2;
			shape.Top = 0;
			return shape;
		}

		/// <summary>
		/// White rectangle crossed by two red diagonals, returned when a node is missing and used
		/// as the default end symbol in lateral mode.
		/// </summary>
		private PipeObjectShape CreateShape_Lateral_SymbolError(TORLATIX.WinCan.DrawGraph.Node n, TORLATIX.WinCan.DrawGraph.Section section)
		{
			Rectangle rectOBJ = new Rectangle(0, 0, (int)(Settings.ManholeSize * 1.5f), (int)Settings.ManholeSize);
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(rectOBJ.Width + 1, rectOBJ.Height + 1);
			shape.Visible = true;
			shape.Left = m_CenterX - rectOBJ.Width / 2;
			shape.Top = 0;
			Brush brush = Brushes.White;
			Pen pen = Pens.Black;
			shape.Draw(PipeObjectShape.DrawMode.Rectangle, pen, false, brush, false, rectOBJ, rectOBJ);
			Pen redpen = new Pen(Color.Tomato, 2);
			// Both diagonals are inset 2 px from the rectangle's corners so the 2 px pen stays
			// inside the shape.
			shape.Draw(PipeObjectShape.DrawMode.Line, redpen, true, new Point[] { new Point(2, 2), new Point(rectOBJ.Right - 2, rectOBJ.Height - 2) });
			shape.Draw(PipeObjectShape.DrawMode.Line, redpen, true, new Point[] { new Point(2, rectOBJ.Height - 2), new Point(rectOBJ.Right - 2, 2) });
			return shape;
		}

		/// <summary>
		/// Gradient rectangle marking a section-type node; it gets a tooltip and becomes clickable
		/// only when the section has a lateral reference.
		/// </summary>
		private PipeObjectShape CreateShape_Lateral_SymbolSection(TORLATIX.WinCan.DrawGraph.Node n, TORLATIX.WinCan.DrawGraph.Section section)
		{
			Color colorShapeTop = Color.White;
			Color colorShapeBottom = Color.LightGray;
			Rectangle rectOBJ = new Rectangle(0, 0, (int)(Settings.ManholeSize * 1.5f), (int)Settings.ManholeSize);
			Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOBJ, colorShapeTop, colorShapeBottom, 90.0f);
			Pen pen = Pens.Black;
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(rectOBJ.Width + 1, rectOBJ.Height + 1);
			shape.Visible = true;
			shape.Left = m_CenterX - rectOBJ.Width / 2;
			shape.Top = 0;
			if (section.SectionRefForLateral != null)
			{
				m_ToolTip.SetToolTip(shape, string.Format("Section {0}", section.Name));
				shape.IsClickable = true;
				// The handler reads section.SectionRefForLateral at click time and asks the
				// mediator to open that section.
				shape.Click += (s, e) => WCMediator.GetInstance().OnSectionClick(s, section.SectionRefForLateral.Value, m_WCProject);
			}
			shape.Draw(PipeObjectShape.DrawMode.Rectangle, pen, false, brush, true, rectOBJ, rectOBJ, shape.IsClickable);
			return shape;
		}

		/// <summary>
		/// Small gradient circle of half the manhole size (22 x 22 px for ManholeSize 44) for nodes
		/// that are not sections.
		/// </summary>
		private PipeObjectShape CreateShape_Lateral_SymbolOther(TORLATIX.WinCan.DrawGraph.Node n, TORLATIX.WinCan.DrawGraph.Section section)
		{
			Color colorShapeTop = Color.White;
			Color colorShapeBottom = Color.LightGray;
			Rectangle rectOBJ = new Rectangle(0, 0, (int)(Settings.ManholeSize * 0.5f), (int)(Settings.ManholeSize * 0.5f));
			Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOBJ, colorShapeTop, colorShapeBottom, 0f);
			Pen pen = Pens.Black;
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(rectOBJ.Width + 1, rectOBJ.Height + 1);
			shape.Visible = true;
			shape.Left = m_CenterX - rectOBJ.Width / 2 - 1;
			shape.Top = 0;
			shape.Draw(PipeObjectShape.DrawMode.Ellipse, pen, false, brush, true, rectOBJ, rectOBJ);
			// The outline passed to the shape is an ellipse one pixel larger on every side than
			// the drawn circle, so the circle's border is not cut off.
			GraphicsPath gp = new GraphicsPath();
			gp.AddEllipse(-1, -1, rectOBJ.Width + 2, rectOBJ.Height + 2);
			shape.ApplyGraphicsPath(gp);
			return shape;
		}

		/// <summary>
		/// output the symbol for abort inspection
		/// </summary>
		private PipeObjectShape CreateShape_AbortInspection(int translateY)
		{
			Color colorLine = Color.Red;
			// penWidth unit in pixel
			int penWidth = 3;
			Rectangle rectOBJ = new Rectangle(0, 0, (int)Settings.ManholeSize, (int)Settings.ManholeSize);
			Pen penLine = new Pen(colorLine, penWidth);
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(rectOBJ.Width + 1, rectOBJ.Height + 1);
			int height = (int)(rectOBJ.Height * 0.3f);
			shape.Visible = true;
			shape.Left = m_CenterX - rectOBJ.Width / 2;
			shape.Top = translateY - height / 2;
			// The line rises from the left edge at y = height to the right edge near y = 1.
			shape.Draw(PipeObjectShape.DrawMode.Line, penLine, true, new Point[] { new Point(0, height), new Point(rectOBJ.Width, 1) });
			// Thin closed polygon hugging the slanted line, passed to the shape as its outline.
			Point[] gpLinePoints = new Point[] { new Point(0, height - 2), new Point(rectOBJ.Width - 2, 0), 
				new Point(rectOBJ.Width, 0), new Point(rectOBJ.Width, 3), new Point(0, height + 2), new Point(0, height - 2) };
			GraphicsPath gp = new GraphicsPath();
			gp.AddLines(gpLinePoints);
			shape.ApplyGraphicsPath(gp);
			return shape;
		}

		/// <summary>
		/// list of all controls created for the PipeNetwork drawing
		/// </summary>
		public List<Control> AllCreatedShapes
		{
			get
			{
				// ToList returns a new list, so callers cannot alter the tracked collection.
				return m_PipeObjectShapes.ToList<Control>();
			}
		}

		/// <summary>
		/// delete all pipeObject shapes
		/// </summary>
		public void ResetGraphic()
		{
			// Removes each tracked shape from the control and disposes it, then empties both
			// lists. Label shapes are in m_PipeObjectShapes once DrawSection has added them.
			foreach (PipeObjectShape s in m_PipeObjectShapes)
			{
				m_Control.Controls.Remove(s);
				s.Dispose();
			}
			m_PipeObjectShapes.Clear();
			m_ObsLabelShapes.Clear();

			if (m_ToolTip != null) m_ToolTip.Dispose();
			// A fresh ToolTip replaces the disposed one, because later shapes register their tips
			// on this instance.
			m_ToolTip = new ToolTip();
			
			// Restores the default symbol delegates that a previous layout may have replaced.
			InitSymbols();
		}

		/// <summary>
		/// clean all shapes
		/// </summary>
		public void CleanUp()
		{
			// ResetGraphic leaves a new ToolTip, which is disposed here; a later ResetGraphic
			// replaces it again.
			ResetGraphic();
			if (m_ToolTip != null)
			{
				m_ToolTip.RemoveAll();
				m_ToolTip.Dispose();
			}
		}

		/// <summary>
		/// The order is required: shapes are cleared first, and SetDrawSize must run before
		/// SetCenterX_TopDown because Center and Right alignment read m_DrawSize.
		/// </summary>
		private void InitSectionDrawing()
		{
			ResetGraphic();
			SetDrawSize();
			SetCenterX_TopDown();
			m_Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			m_Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// Any exception while clearing is swallowed, so layout continues without the white
			// background.
			try
			{
				m_Graphics.Clear(Color.White);
			}
			catch (Exception)
			{
			}
			// toggle flags
			m_AbortInspection = false;
		}

		/// <summary>
		/// Reposition the obs labels to avoid overlapping by label-shapes, also is ensuring, that obs-labels are in the section bounds
		/// </summary>
		private void RepositionObsLabels()
		{
			// With no labels there is nothing to move, and the later indexing of the last label
			// would fail.
			if (m_ObsLabelShapes.Count == 0) return;
			// y boundaries are managed in GetYPositionFromUnit
			//reposition top down
			for (int i = 1; i < m_ObsLabelShapes.Count; i++)
			{
				var shape = m_ObsLabelShapes[i - 1];
				var nextShape = m_ObsLabelShapes[i];
				if (shape.Top + shape.Height > nextShape.Top)
				{
					//Overlapping occured
					nextShape.Top = shape.Top + shape.Height;
				}
			}
			// Pixel y of the section's end, the lowest position a label's centre may have.
			int yMaxPosition = (int)GetYPositionFromUnit(m_SectionLength);
			//Special treatment if label most bottom exceeds section limits
			if (m_ObsLabelShapes[m_ObsLabelShapes.Count - 1].Top > yMaxPosition)
			{
				m_ObsLabelShapes[m_ObsLabelShapes.Count - 1].Top = yMaxPosition - 8;
				//Reposition bottom up for all labels that exceed section limits
				for (int i = m_ObsLabelShapes.Count - 2; i >= 0; i--)
				{
					var shape = m_ObsLabelShapes[i];
					var shapeNext = m_ObsLabelShapes[i + 1];
					if (shape.Top + shape.Height > shapeNext.Top)
					{
						shape.Top = shapeNext.Top - shape.Height;
					}
				}
			}

			var penDashedLine = new Pen(Color.FromArgb(44, 44, 44));
			// dash style
			penDashedLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			int positionY;
			// lineX within the obs-label shape, these are x-coordinates
			int obsLabelLineX = (int)(m_CenterX + Settings.ManholeSize * 0.4f / 2f); // right border of the pipe
			float X = obsLabelLineX; // whole size of the box
			// Seed for the topmost label Top; any label whose Top is below 5000 replaces it.
			float Y = 5000; // init value, will be calculated as min ObsLabel position
			float height = 0; // height of dashed-line-box
			float width = 0;
			// Bounding box of all labels measured from the pipe's right edge: width reaches the
			// rightmost label edge, and height runs from the topmost Top to the lowest bottom.
			foreach (var shape in m_ObsLabelShapes)
			{
				width = Math.Max(shape.Left + shape.Width, width);
				Y = Math.Min(shape.Top, Y);
				height = Math.Max(shape.Top + shape.Height, height);
			}
			height -= Y;
			width -= X;
			// Connector layer created and added to the control immediately, behind the labels,
			// which were moved to the front earlier.
			var shapeDashedLine = CreatePipeObjectShape(false, false, true);
			shapeDashedLine.Size = new Size((int)width, (int)height);
			shapeDashedLine.Visible = true;
			shapeDashedLine.Left = (int)X;
			shapeDashedLine.Top = (int)Y;

			Point[] pointsStart = new Point[2];
			Point[] pointsMiddle = new Point[2];
			Point[] pointsEnd = new Point[2];
			foreach (var shape in m_ObsLabelShapes)
			{
				// Tag holds the label's unshifted observation y, set in
				// Create_ObsLabelAndPosition, so the connector starts at the true position even
				// after the label was moved; the cast requires an int there.
				positionY = (int)shape.Tag;
				// horizontal line at the position of the observation
				pointsStart[0] = new Point(0, (int)(positionY - Y));
				pointsStart[1] = new Point(15, (int)(positionY - Y));
				// horizontal line in front of the label
				pointsEnd[0] = new Point((int)(shape.Left - 15 - X), (int)(shape.Top + shape.Height / 2 - Y));
				pointsEnd[1] = new Point((int)(shape.Left - X), (int)(shape.Top + shape.Height / 2 - Y));
				// connecting line
				pointsMiddle[0] = pointsStart[1];
				pointsMiddle[1] = pointsEnd[0];
				shapeDashedLine.Draw(PipeObjectShape.DrawMode.Line, penDashedLine, true, new Point[] { pointsStart[0], pointsStart[1] });
				shapeDashedLine.Draw(PipeObjectShape.DrawMode.Line, penDashedLine, false, new Point[] { pointsMiddle[0], pointsMiddle[1] });
				shapeDashedLine.Draw(PipeObjectShape.DrawMode.Line, penDashedLine, false, new Point[] { pointsEnd[0], pointsEnd[1] });
			}
		}

		/// <summary>
		/// Draw one section, objects attribute is a list with all observatons for this section
		/// </summary>
		public void DrawSection(Guid key, List<object> obs = null)
		{
			// An unknown key returns at once, leaving the previous drawing and the remembered
			// section and observations unchanged.
			TORLATIX.WinCan.DrawGraph.Section section = null;

			if (!m_PipeNetwork.AllSections.TryGetValue(key, out section))
			{
				return;
			}

			List<PipeObjectShape> lateralSymbols = new List<PipeObjectShape>();
			List<PipeObjectShape> lateral12OclockSymbols = new List<PipeObjectShape>();
			List<PipeObjectShape> abortSymbols = new List<PipeObjectShape>();

			// take last obs if none is provided
			if (obs == null)
			{
				// Passing null redraws with the observations of the previous call, for example
				// after a resize.
				obs = m_CurrentObs;
			}
			// set last processed section
			m_CurrentObs = obs;
			m_CurrentSection = section;

			// Clears all previous shapes and flags; this must precede FindAbortInspection, which
			// sets the abort flag that InitSectionDrawing resets.
			InitSectionDrawing();
			// Cast is lazy and is enumerated twice below; every element must be a SECOBS or
			// enumeration throws.
			var typedObs = obs.Cast<SECOBS>();

			bool isAbortInspectionKnown = false;
			// Fills the abort flag and distance that DrawSection_TopDown uses to shorten the pipe,
			// so it must run before the layout.
			SectionUtil.FindAbortInspection(section, typedObs, ref isAbortInspectionKnown, ref m_AbortInspection, ref m_AbortInspectionDistance);

			//Symbols for both ends + Shape of pipe with 
			//Lines for segments
			DrawSection_TopDown(m_CurrentSection);
			
			// initial pos of obs texts
			float X = m_CenterX + Settings.ManholeSize / 2 + 40;

			// abort inspection observation
			SECOBS abortInspection = null;
			bool passAbortByVideo = false;
			// A main-form Graphics is used only to measure label text and is disposed after the
			// loop.
			using (var g = Super.TheMainForm.CreateGraphics())
			{
				foreach (var ob in typedObs)
				{
					// Missing flags count as 0, so such observations get a label but no lateral or
					// abort marker.
					long codeType = ob.OBS_CodeTypeFlags != null ? ob.OBS_CodeTypeFlags.Value : 0;
					// Runs once, on the observation after the first abort observation. It adds
					// three labels at the abort position and two at the current position, then
					// clears abortInspection; passAbortByVideo stays true, so no second pass-by is
					// drawn.
					if (passAbortByVideo && abortInspection != null)
					{
						// distanceDifference for pass-by
						// distance to reverse insp or position for distance in the observations
						var dis = SectionUtil.InterpretObsDistance(section.Length, ob.OBS_Distance, ob.OBS_ReverseInsp);
						var disAbort = SectionUtil.InterpretObsDistance(section.Length, abortInspection.OBS_Distance, abortInspection.OBS_ReverseInsp);
						// Gap between the two interpreted positions; for example, abort at 12.0
						// and the next observation at 15.5 give 3.5, shown as "3.5 m between
						// start- and end-position".
						var disDelta = dis - disAbort;
						// title text
						string t1 = TORLATIX.Core.Translation.Txt(
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.PassByVideoStart",
							"On video start pass-by");
						string t2 = TORLATIX.Core.Translation.Txt(
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.PassByVideoEnd",
							"On video end pass-by");
						string t3 = TORLATIX.Core.Translation.Txt(
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
							"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.PassByVideoPosition",
							"{0:0.0} m between start- and end-position",
							disDelta, "");
						// abort inspection start-position
						this.Create_ObsLabelAndPosition(section, X, g, "―", 0, t1,
							abortInspection.OBS_Distance, abortInspection.OBS_ReverseInsp);
						this.Create_ObsLabelAndPosition(section, X, g, "―", 0, t2,
							abortInspection.OBS_Distance, abortInspection.OBS_ReverseInsp);
						this.Create_ObsLabelAndPosition(section, X, g, "―", 0, t3,
							abortInspection.OBS_Distance, abortInspection.OBS_ReverseInsp);

						this.Create_ObsLabelAndPosition(section, X, g, "―", 0, t2,
							ob.OBS_Distance, ob.OBS_ReverseInsp);
						this.Create_ObsLabelAndPosition(section, X, g, "―", 0, t1,
							ob.OBS_Distance, ob.OBS_ReverseInsp);
						// reset
						abortInspection = null;
					}
					// The returned y is the unshifted pixel position of the observation, which the
					// lateral and abort markers use.
					int yPos = Create_ObsLabelAndPosition(section, X, g, ob.OBS_OpCode, ob.OBS_SortOrder, ob.OBS_Observation, ob.OBS_Distance, ob.OBS_ReverseInsp);
					// Bits 8 or 16 of the flags select a lateral marker, and bit 1 selects an
					// abort marker; one observation can produce both.
					if ((codeType & 24L) != 0)
					{
						// Lateral-Symbol
						int clockPos = ob.OBS_ClockPos1 ?? -99;
						// Without a lateral reference the marker is drawn white and its click does
						// nothing.
						Guid lateral_REF = ob.OBS_LateralSection_REF ?? Guid.Empty;
						if (clockPos == 12)
							lateral12OclockSymbols.Add(CreateShape_Section_LateralSymbol_12OClock(lateral_REF, yPos));
						else
							lateralSymbols.Add(CreateShape_Section_LateralSymbol(lateral_REF, yPos, clockPos));
					}
					if ((codeType & 1L) != 0)
					{
						//Start of abort-symbol
						abortSymbols.Add(CreateShape_AbortInspection(yPos));
						// Only the first abort observation starts the pass-by labels, and only
						// when FindAbortInspection reported the abort as known.
						if (isAbortInspectionKnown && !passAbortByVideo)
						{
							passAbortByVideo = true;
							abortInspection = ob;
						}
					}
				}
			}

			// Markers were created without being added to the control; adding them now sets their
			// z-order. The 12 o'clock and abort shapes go to m_StartSymbolIndex, labels to index 0
			// (frontmost), and angled laterals keep the default order.
			foreach (PipeObjectShape shape in lateral12OclockSymbols) AddToControl(shape, true, 0, m_StartSymbolIndex);

			foreach (PipeObjectShape shape in abortSymbols) AddToControl(shape, true, 0, m_StartSymbolIndex);

			// obs labels can be placed on top
			foreach (PipeObjectShape shape in m_ObsLabelShapes) AddToControl(shape, true, 0);

			// lateral symbols are 'lowest priority'
			foreach (PipeObjectShape shape in lateralSymbols)
			{
				AddToControl(shape);
			}
			//Avoid overlapping of the obs-labels via delta setting
			RepositionObsLabels();
		}

		/// <summary>
		/// Implements simultaneous creation of obslabel and shape, necessary
		/// due to collision resolving algorithm
		/// </summary>
		private int Create_ObsLabelAndPosition(
			TORLATIX.WinCan.DrawGraph.Section section,
			float x,
			Graphics g,
			string opCode,
			int? obsSortOrder,
			string tooltip,
			decimal? obsDistance,
			int? obsReverseInsp)
		{
			// When the op code is blank the sort order is shown instead; a null sort order gives
			// an empty string.
			String txt = opCode;
			if (string.IsNullOrWhiteSpace(opCode)) txt = Convert.ToString(obsSortOrder);
			// The label is 3 px wider than the measured text and always 16 px high.
			int width = (int)g.MeasureString(txt, Super.TheMainForm.Font).Width + 3;
			// create obs label shape
			PipeObjectShape shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size(width, 16);
			shape.DrawText(txt, Super.TheMainForm.Font, new Rectangle(0, 0, width, 16));
			m_ToolTip.SetToolTip(shape, tooltip);
			// Collected here for RepositionObsLabels; DrawSection adds it to the control later.
			m_ObsLabelShapes.Add(shape);
			shape.Visible = true;
			shape.Left = (int)x;
			// y position
			float pos = SectionUtil.InterpretObsDistance(section.Length, obsDistance, obsReverseInsp);
			int shapeY = (int)GetYPositionFromUnit(pos);
			// Centres the 16 px label on the observation y. Example: start y 60, factor 10,
			// position 4.2 gives y 102 and Top 94.
			shape.Top = shapeY - 8;
			shape.Tag = shapeY;
			return shapeY;
		}

		/// <summary>
		/// Create a shape for lateral at 12-oclock position
		/// </summary>
		private PipeObjectShape CreateShape_Section_LateralSymbol_12OClock(Guid lateral_REF, int yPos)
		{
			// A non-empty lateral reference marks the lateral as inspected: a grey fill and a
			// click that opens it.
			bool lateralInspected = lateral_REF != Guid.Empty;
			// circle`s width
			var width = Settings.ManholeSize * 0.3f;
			var rect = new Rectangle(0, 0, (int)width, (int)width);
			var brush = lateralInspected ? Brushes.LightGray : Brushes.White;
			var pen = Pens.Black;
			// create shape
			var shape = CreatePipeObjectShape(false, lateralInspected, false);
			shape.Size = new Size(rect.Width + 1, rect.Height + 1);
			shape.Visible = true;
			shape.Left = m_CenterX - rect.Width / 2 - 1;
			shape.Top = yPos - rect.Width / 2;
			shape.Draw(PipeObjectShape.DrawMode.Ellipse, pen, false, brush, false, rect, rect, lateralInspected);
			// circular region of the shape
			var gp = new GraphicsPath();
			gp.AddEllipse(-1, -1, rect.Width + 2, rect.Height + 2);
			shape.ApplyGraphicsPath(gp);
			// tool tip and action
			m_ToolTip.SetToolTip(shape, string.Format(TORLATIX.Core.Translation.Tip(
				"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
				"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.Tip",
				"For this object an inspection exists."
				)));
			// The click is wired for every marker, but the mediator is called only for inspected
			// laterals.
			shape.Click += (s, e) => { if(lateralInspected) WCMediator.GetInstance().OnLateralClick(s, lateral_REF, m_WCProject); };
			return shape;
		}

		/// <summary>
		/// Create an angled "L" shape for lateral at non 12-oclock position
		/// </summary>
		private PipeObjectShape CreateShape_Section_LateralSymbol(Guid lateral_REF, int yPos, int clockPos)
		{
			// "L" shape points
			Point[] pointsShapeLeft = {
				new Point( 0, 5 ),
				new Point( 5, 0 ),
				new Point( 30, 25 ),
				new Point( 25, 30 ),
				new Point( 0, 5 )
			};
			// Outline used for the clickable area, slightly different from the drawn band.
			Point[] pointsShapeRight = {
				new Point( 0, 5 ),
				new Point( 5, 0 ),
				new Point( 6, 0 ),
				new Point( 30, 24 ),
				new Point( 30, 25 ),
				new Point( 25, 30 ),
				new Point( 0, 5 )
			};
			// Clock positions below 6, including 0 and the -99 default, draw on the left side of
			// the pipe.
			bool clockPositionLeft = clockPos < 6;
			bool lateralInspected = lateral_REF != Guid.Empty;
			// color for `red` clock position
			Brush bursh = (clockPos <= 0) ? Brushes.Tomato :
				(lateralInspected ? Brushes.LightGray : Brushes.White);

			// Half the pipe width (8.8 px for ManholeSize 44).
			float halfFourty = Settings.ManholeSize * 0.4f / 2.0f;

			// align mirrored
			int x = (int)(m_CenterX + (clockPositionLeft ? -halfFourty + 10.0f - 30.0f : halfFourty - 10.0f));
			// The point arrays are new on every call, so mirroring never builds up across calls.
			if (!clockPositionLeft)
			{
				// mirror on Y-axis
				for (int i = 0; i < pointsShapeLeft.Length; i++)
				{
					pointsShapeLeft[i].X = 29 - pointsShapeLeft[i].X;
				}
				for (int i = 0; i < pointsShapeRight.Length; i++)
				{
					pointsShapeRight[i].X = 30 - pointsShapeRight[i].X;
				}
			}

			// create shape
			PipeObjectShape shape = CreatePipeObjectShape(false, lateralInspected, false);
			shape.Size = new Size(30, 30);
			shape.Draw(PipeObjectShape.DrawMode.Polygon, Pens.Black, false, pointsShapeLeft, bursh, false, lateralInspected);
			// clickable region is not a shadow-polygon
			GraphicsPath gp = new GraphicsPath();
			gp.AddLines(pointsShapeRight);
			shape.ApplyGraphicsPath(gp);
			shape.Visible = true;
			shape.Left = x;
			// The 30 px tall shape spans yPos - 21 to yPos + 9.
			shape.Top = yPos - 21;

			// tool tip and action
			m_ToolTip.SetToolTip(shape, string.Format(TORLATIX.Core.Translation.Tip(
				"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
				"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.Tip",
				"For this object an inspection exists."
				)));
			shape.Click += (s, e) => { if(lateralInspected) WCMediator.GetInstance().OnLateralClick(s, lateral_REF, m_WCProject); };
			return shape;
		}

		/// <summary>
		/// input unit position
		/// output Y poisiton
		/// </summary>
		public float GetUnitPositionFromY(int Y)
		{
			// Inverse of GetYPositionFromUnit, except that it adds
			// Settings.SectionStartAtPosition, which the forward mapping never subtracts; the
			// round trip is exact only when that setting is 0. With a zero factor the float
			// division gives infinity or NaN rather than throwing.
			return (Y - m_SectionStartY) / m_FactorHeight + Settings.SectionStartAtPosition;
		}

		/// <summary>
		/// Linear mapping from a length position to pixel y. Example: start 69 and factor 10 give
		/// position 3.5 at y 104.
		/// </summary>
		public float GetYPositionFromUnit(float pos)
		{
			return m_SectionStartY + pos * m_FactorHeight;
		}

		/// <summary>
		/// set size to use
		/// </summary>
		private void SetDrawSize()
		{
			// The usable area is the control size minus the paddings; it is not clamped and can be
			// negative for small controls.
			m_DrawSize = new Size();
			m_DrawSize.Width = (int)(m_Control.Size.Width - Settings.PaddingLeft - Settings.PaddingRight);
			m_DrawSize.Height = (int)(m_Control.Size.Height - Settings.PaddingTop - Settings.PaddingBottom);
		}

		/// <summary>
		/// Set Height factor based on Section.length and drawLength
		/// </summary>
		private void SetFactor_TopDown(TORLATIX.WinCan.DrawGraph.Section section, int drawLength)
		{
			// Example: drawLength 362 over a 36.2 length gives 10 px per unit; a non-positive
			// length gives 0.
			m_FactorHeight = section.Length > 0 ? drawLength / section.Length : 0;
		}

		/// <summary>
		/// find CenterX position depending on Aligner
		/// </summary>
		private void SetCenterX_TopDown()
		{
			// Example for Left with PaddingLeft 10 and ManholeSize 44: the centre is at 32, so the
			// manhole's left edge meets the padding.
			float x = Settings.PaddingLeft;

			switch (Settings.AlignGraph)
			{
				case DrawSettings.Align.Left:
					x += Settings.ManholeSize / 2;
					break;
				case DrawSettings.Align.Center:
					x += m_DrawSize.Width / 2;
					break;
				case DrawSettings.Align.Right:
					// The full drawing width minus half a manhole, measured from the left padding,
					// lines up with the right edge of the drawing area.
					x += (m_DrawSize.Width - Settings.ManholeSize / 2);
					break;
			}
			m_CenterX = (int)x;
		}

		/// <summary>
		/// get proper shape method
		/// </summary>
		private Func<TORLATIX.WinCan.DrawGraph.Node, TORLATIX.WinCan.DrawGraph.Section, PipeObjectShape> GetNodeSymbol(TORLATIX.WinCan.DrawGraph.Node node)
		{
			// Symbol by node kind: a missing node gets the error symbol, a section-type node the
			// section symbol, and any other node the small circle.
			if (node == null) return CreateShape_Lateral_SymbolError;
			else if (node.Type == Node.TYPE_SECTION) return CreateShape_Lateral_SymbolSection;
			else return CreateShape_Lateral_SymbolOther;
		}

		private void DrawSection_TopDown(TORLATIX.WinCan.DrawGraph.Section section)
		{
			TORLATIX.WinCan.DrawGraph.Node nodeStart, nodeEnd;
			// A null direction is treated as "from node is start".
			if (section.FromNodeIsStart == null || (bool)section.FromNodeIsStart)
			{
				nodeStart = section.FromNode;
				nodeEnd = section.ToNode;
			}
			else
			{
				nodeStart = section.ToNode;
				nodeEnd = section.FromNode;
			}

			// Assign lateral-symbols always to the lateral section
			if (!m_SectionDrawing && section.FromNodeIsStart != null)
			{
				m_startSymbol = GetNodeSymbol(nodeStart);
				m_endSymbol = GetNodeSymbol(nodeEnd);
				Func<TORLATIX.WinCan.DrawGraph.Node, TORLATIX.WinCan.DrawGraph.Section, PipeObjectShape> sectionSymbol = CreateShape_Lateral_SymbolSection;
				// only one end gets the section symbol
				if (m_startSymbol == sectionSymbol)
					m_endSymbol = CreateShape_Lateral_SymbolOther;
				else if (m_endSymbol == sectionSymbol)
					m_startSymbol = CreateShape_Lateral_SymbolOther;
			}

			//Symbols for abort
			if (m_AbortInspection)
			{
				// An aborted inspection draws no end symbol or outlet; these replacements last
				// until InitSymbols runs in the next ResetGraphic.
				m_endSymbol = CreateShape_Nothing;
				m_endInOutletSymbol = CreateShape_No_InOutlets;
			}

			// Node symbols
			PipeObjectShape inletSymbols = m_startInOutletSymbol.Invoke(nodeStart, section.Key);
			PipeObjectShape outletSymbols = m_endInOutletSymbol.Invoke(nodeEnd, section.Key);
			// Manholes
			PipeObjectShape manholeStart = m_startSymbol.Invoke(nodeStart, section);
			PipeObjectShape manholeEnd = m_endSymbol.Invoke(nodeEnd, section);
			// Positions
			int posShapeTop = (int)Settings.PaddingTop;
			// The start manhole sits under the inlet stub, overlapping it by 2 px.
			int posShapeBottom = inletSymbols == null ? posShapeTop : posShapeTop + inletSymbols.Size.Height - 2;
			// Example: PaddingTop 10 with a 21 px stub gives a manhole at 29 and a section top at
			// 29 + 44 - 4 = 69.
			int posSectionTop = posShapeBottom + manholeStart.Size.Height - 4; //4 shrinks section

			// The bottom is laid out upwards from the control height. Example: height 500,
			// PaddingBottom 10 and a 21 px outlet give 469, and the end manhole top is 469 - 44 +
			// 2 = 427.
			int posShapeBottomInv = (int)(m_Control.Size.Height - Settings.PaddingBottom) - (outletSymbols == null ? 0 : outletSymbols.Size.Height);
			int posShapeTopInv = posShapeBottomInv - (manholeEnd == null ? 15 : manholeEnd.Size.Height) + (outletSymbols == null ? 0 : 2);

			// The +4 runs the pipe under the end manhole, matching the -4 at the top; the example
			// above gives 427 + 4 - 69 = 362.
			int drawLength = posShapeTopInv + 4 - posSectionTop;

			m_SectionStartY = posSectionTop;
			m_SectionLength = section.Length;
			// The factor comes from the full drawing length before any abort adjustment, so a
			// shortened pipe keeps the scale and ends exactly at the abort distance.
			SetFactor_TopDown(section, drawLength);

			// Update the positions and adjust drawLength in case of abort inspection
			if (m_AbortInspection)
			{
				//Conversion from m to Pixel
				posShapeTopInv = (int)GetYPositionFromUnit(m_AbortInspectionDistance);
				drawLength = posShapeTopInv + 4 - posSectionTop;
			}

			//first index of all shapes for this section
			m_StartSymbolIndex = m_Control.Controls.Count;
			//Start-symbols

			AddToControl(manholeStart, false, posShapeBottom);
			if (manholeEnd != null) AddToControl(manholeEnd, false, posShapeTopInv);
			if (inletSymbols != null) AddToControl(inletSymbols, false, posShapeTop);
			if (outletSymbols != null) AddToControl(outletSymbols, false, posShapeBottomInv);
			//Shape with lines for segments switches inside
			CreateShape_PipeWithSegments(section, posSectionTop, drawLength);
		}

		/// <summary>
		/// Enlist additional context menu entries, used by InOutLets for finding sections that can be picked from
		/// </summary>
		private List<Tuple<string, Guid>> ContextMenuEntries(TORLATIX.WinCan.DrawGraph.Node node, Guid skipSectionPK)
		{
			// Lists every other section attached to the node, excluding the drawn one: inlets as
			// "name <=>" and outlets as "<=> name". A null node yields an empty list.
			var list = new List<Tuple<string, Guid>>();
			if (node == null)
			{
				return list;
			}
			foreach (Connection connection in node.InLets)
			{
				if (connection.Section != null && connection.Section.Key != skipSectionPK)
					list.Add(Tuple.Create(connection.Section.Name + " <=>", connection.Section.Key));
			}
			foreach (Connection connection in node.OutLets)
			{
				if (connection.Section != null && connection.Section.Key != skipSectionPK)
					list.Add(Tuple.Create("<=> " + connection.Section.Name, connection.Section.Key));
			}
			return list;
		}

		private PipeObjectShape CreateShape_Section_InOutlets(TORLATIX.WinCan.DrawGraph.Node node, Guid sectionPK)
		{
			int posY = 0;
			// The stub is a quarter of the manhole size wide (11 px for 44) and 20 px tall,
			// centred on the pipe axis.
			int symbolWidth = (int)(Settings.ManholeSize * 0.25);
			float posX = m_CenterX - symbolWidth / 2;
			Point[] pointsShape = {
				new Point( 0, 0 ),
				new Point( 0, 20 ),
				new Point( symbolWidth, 20 ),
				new Point( symbolWidth, 0 )
			};
			//Colors
			Color colorShapeTop = Color.White;
			Color colorShapeBottom = Color.LightGray;
			Rectangle rectOBJ = new Rectangle(0, 0, symbolWidth, 20);
			Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectOBJ, colorShapeTop, colorShapeBottom, 0.0f);
			Pen pen = Pens.Black;
			var additionalOptions = ContextMenuEntries(node, sectionPK);
			// The stub is clickable only when there is at least one other section to offer; each
			// entry becomes a context-menu item bound to that section's key.
			bool hasAdditionalOptions = additionalOptions.Count > 0;
			// create shape
			var shape = CreatePipeObjectShape(false, hasAdditionalOptions, false);
			shape.Size = new Size(symbolWidth + 1, 21);
			shape.Visible = true;
			shape.Left = (int)posX;
			shape.Top = posY;
			shape.Draw(PipeObjectShape.DrawMode.Rectangle, pen, false, brush, true, rectOBJ, rectOBJ, hasAdditionalOptions);

			foreach (var option in additionalOptions)
			{
				shape.AddContextMenu(option.Item1, option.Item2, m_WCProject);
			}
			return shape;
		}

		/// <summary>
		///
		/// inner circle
		/// </summary>
		private PipeObjectShape CreateShape_Section_Manhole(TORLATIX.WinCan.DrawGraph.Node node, TORLATIX.WinCan.DrawGraph.Section section)
		{
			int posY = 0;
			float posX = m_CenterX - Settings.ManholeSize / 2;
			// The disc is inset 1 px inside the circular outline so its border is not clipped.
			Rectangle rectOBJ = new Rectangle(1, 1, (int)Settings.ManholeSize - 2, (int)Settings.ManholeSize - 2);
			GraphicsPath gp = new GraphicsPath();
			gp.AddEllipse(0, 0, Settings.ManholeSize, Settings.ManholeSize);
			var shape = CreatePipeObjectShape(false, false, false);
			shape.Size = new Size((int)Settings.ManholeSize, (int)Settings.ManholeSize);
			shape.ApplyGraphicsPath(gp);
			shape.Visible = true;
			shape.Left = (int)posX;
			shape.Top = posY;

			// tool tip and action
			if (node != null)
			{
				m_ToolTip.SetToolTip(shape, TORLATIX.Core.Translation.Tip(
					"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing",
					"TORLATIX.App.WinCan.VX.PIPEGRAPH.PipeNetworkDrawing.Node",
					"Node {0}",
					(node.Name)));
				shape.IsClickable = true;
				shape.Click += (s, e) => WCMediator.GetInstance().OnNodeClick(s, node.Key, m_WCProject);
			}
			float centerManhole = Settings.ManholeSize / 2f + 1;
			Pen penBorder = Pens.Black;
			Brush brushGradient = new System.Drawing.Drawing2D.LinearGradientBrush(rectOBJ, Color.DarkGray, Color.DimGray, 0.0f);
			shape.Draw(PipeObjectShape.DrawMode.Ellipse, penBorder, false, brushGradient, true, rectOBJ, rectOBJ, shape.IsClickable);

			// With ManholeSize 44 the disc is 42 px wide: the dots sit on a 16.17 px radius with a
			// 2.42 px dot radius.
			float rBig = 0.385f * rectOBJ.Width;
			float rSmall = 0.0575f * rectOBJ.Width;

			// small white circles around the center
			Action<float, float> drawSmallCircle = (dx, dy) =>
			{
				PointF center = new PointF(centerManhole + dx, centerManhole + dy);
				Rectangle smallCircle = new Rectangle((int)(center.X - rSmall), (int)(center.Y - rSmall), (int)(2 * rSmall), (int)(2 * rSmall));
				shape.Draw(PipeObjectShape.DrawMode.Ellipse, Pens.White, false, Brushes.White, false, smallCircle, smallCircle);
			};
			drawSmallCircle(0, -rBig);
			drawSmallCircle(0, rBig);
			drawSmallCircle(-rBig, 0);
			drawSmallCircle(rBig, 0);
			// Scaling by 0.707, about cos 45°, places the four diagonal dots on the same circle
			// (offsets of about 11.43 px).
			rBig *= 0.707f;
			drawSmallCircle(rBig, -rBig);
			drawSmallCircle(rBig, rBig);
			drawSmallCircle(-rBig, -rBig);
			drawSmallCircle(-rBig, rBig);

			// The inner white ring has a radius of 0.243 * width (10.2 px) and a pen width of
			// 0.045 * width (1.89 px).
			float rCircle = 0.243f * rectOBJ.Width;
			Pen pen = new Pen(Color.White, 0.045f * rectOBJ.Width);
			// void inner circle with border
			Rectangle circleArea = new Rectangle((int)(centerManhole - rCircle), (int)(centerManhole - rCircle), (int)(2 * rCircle), (int)(2 * rCircle));
			shape.Draw(PipeObjectShape.DrawMode.Ellipse, pen, true, null, false, circleArea, circleArea);
			return shape;
		}

		private void CreateShape_PipeWithSegments(TORLATIX.WinCan.DrawGraph.Section section, int posY, int drawLength)
		{
			// color for section
			Color sectionColor = Color.White;
			Color sectionColor2 = Color.LightGray;
			// The pipe body is 0.4 * ManholeSize wide, the same width RepositionObsLabels and the
			// lateral symbols use for the pipe edges.
			float width = Settings.ManholeSize * 0.4f;
			float posX = m_CenterX - width / 2;
			var rect = new Rectangle(0, 0, (int)width, drawLength);
			
			Pen penBorder = Pens.Black;
			Pen penSeg = Pens.DarkGray;
			
			// create shape
			// +1 for pen safeguard
			var shape = CreatePipeObjectShape(false, false);
			shape.Size = new Size((int)width + 1, drawLength + 1);
			Brush brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, sectionColor, sectionColor2, 0.0f);
			shape.Draw(PipeObjectShape.DrawMode.Rectangle, penBorder, false, brush2, true, rect, rect);
			shape.Visible = true;
			shape.Left = (int)posX;
			shape.Top = posY;
			m_ToolTip.SetToolTip(shape, section.Name);

			float length = 0;
			// Segment borders are drawn at cumulative lengths times the factor. Example: segments
			// of 10 and 15 at 10 px per unit give lines at 100 and 250; with drawLength 200 the
			// loop stops at the second, so a shortened pipe shows no lines past its end.
			foreach (TORLATIX.WinCan.DrawGraph.Section.Segment seg in section.Segments)
			{
				length += seg.Length;
				float poss = length * m_FactorHeight;
				if ((int)poss >= drawLength)
				{
					break;
				}
				else
				{
					// make segment borders hard-edged
					int height = (int)poss;
					Point[] pointsSegment = { new Point(1, height), new Point((int)width - 1, height) };
					shape.Draw(PipeObjectShape.DrawMode.Line, penSeg, false, pointsSegment);
				}
			}
		}

		/// <summary>
		/// create a shape, optionally added to controls
		/// </summary>
		private PipeObjectShape CreatePipeObjectShape(bool drawOnTop = false, bool clickable = false, bool addToControl = true)
		{
			// Setting Parent already places the shape in m_Control.Controls, but only AddToControl
			// records it in m_PipeObjectShapes, which ResetGraphic uses for removal.
			PipeObjectShape shape = new PipeObjectShape();
			shape.IsClickable = clickable;
			shape.BorderStyle = BorderStyle.None;
			shape.BackColor = Color.Transparent;
			shape.Parent = m_Control;
			if (addToControl)
			{
				AddToControl(shape, drawOnTop);
			}
			return shape;
		}

		/// <summary>
		/// add shape to controls
		/// </summary>
		private void AddToControl(PipeObjectShape shape, bool drawOnTop = false, int translateY = 0, int drawOnTopIdx = 0)
		{
			// translateY is added to the current Top, so a shape built at Top 0 lands at the given
			// row.
			shape.Top = shape.Top + translateY;
			m_Control.Controls.Add(shape);
			m_PipeObjectShapes.Add(shape);
			// In WinForms child index 0 is frontmost, so drawOnTop with the default index brings
			// the shape to the front.
			if (drawOnTop) m_Control.Controls.SetChildIndex(shape, drawOnTopIdx);
		}

		public class DrawSettings
		{
			/// <summary>
			/// Offset that GetUnitPositionFromY adds when turning pixels back into length
			/// positions.
			/// </summary>
			public float SectionStartAtPosition = 0.0f;
			public bool SectionStartsMiddleOfManhole = false;
			public bool Landscape;
			public float PaddingTop;
			public float PaddingLeft;
			public float PaddingRight;
			public float PaddingBottom;
			public Align AlignGraph = Align.Left;
			/// <summary>
			/// Base size in pixels from which the manhole, pipe width, stubs, symbols and label
			/// offsets are all derived.
			/// </summary>
			public float ManholeSize = 44;
			public enum Align { Left, Center, Right };

			/// <summary>
			/// set a padding to all 4 sides
			/// </summary>
			public void Padding(float value)
			{
				PaddingTop = value;
				PaddingLeft = value;
				PaddingBottom = value;
				PaddingRight = value;
			}
		}
	}
}
