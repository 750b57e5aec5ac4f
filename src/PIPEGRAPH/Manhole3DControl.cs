using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX.LOGIC;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Data.Utils;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using System.Data.Objects;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.MQData3D;
using Entity = devDept.Eyeshot.Entities.Entity;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
	class Manhole3DControl : Base3DControl
	{
		protected Node m_node = null;
		protected BlockReference m_clock = null;
		protected List<ManholePart> m_manholeParts = null;
		protected List<Object> m_parts = null;
		protected double m_manholeRadius = 1.0;      // the radius of a round manhole for drawing parts and sections
		private bool m_nodeEntryZeroPointBottom = true;
		private bool m_nodeObsZeroPointBottom = true;
		private Dictionary<Entity, Guid> nodeParts = new Dictionary<Entity, Guid>();

		/// <summary>
		/// Queries the EF node from DB for given GUID.
		/// Result is NULL, if none is found or the DB is NULL or the GUID is NULL
		/// </summary>
		/// <param name="guid">The GUID.</param>
		/// <returns></returns>
		protected NODE QueryEFNodeByGuid(Guid? guid)
		{
			if (!guid.HasValue) return null;
			var xlst = TORLATIX.WinCan.Common.Application.Environment.UserDatabase.Entity.CreateQuery<NODE>(string.Concat(@"SELECT VALUE nod FROM NODE AS nod WHERE nod.NOD_PK= guid'", guid, @"'"), new ObjectParameter[0]).ToList();
			return xlst.Count > 0 ? xlst[0] : null;
		}

		private IGridContainerUser m_owner = null;
		protected List<Object> m_entries = null;
		private Dictionary<Entity, Guid> nodeInOutLetSections = new Dictionary<Entity, Guid>();
		private Dictionary<Entity, Guid> nodeInOutLets = new Dictionary<Entity, Guid>();
		private Dictionary<Entity, Guid> nodeObservations = new Dictionary<Entity, Guid>();

		public Manhole3DControl(IGridContainerUser owner = null)
			: base()
		{
			m_manholeParts = new List<ManholePart>();
			m_owner = owner;
		}

		public void SelectEntity(Guid entityKey)
		{
			if (m_viewport == null || m_viewport.Entities == null || m_viewport.Entities.Count < 1) return;
			m_viewport.Entities.ClearSelection();

			// Pipes are searched first, then parts, then observations; only the first entity
			// mapped to the key is selected.
			if (nodeInOutLets.ContainsValue(entityKey))
			{
				var entity = nodeInOutLets.Where(x => x.Value.Equals(entityKey)).First().Key;
				entity.Selected = true;
			}
			else if (nodeParts.ContainsValue(entityKey))
			{
				var entity = nodeParts.Where(x => x.Value.Equals(entityKey)).First().Key;
				entity.Selected = true;
			}
			else if (nodeObservations.ContainsValue(entityKey))
			{
				var entity = nodeObservations.Where(x => x.Value.Equals(entityKey)).First().Key;
				entity.Selected = true;
			}
			m_viewport.Invalidate();
		}
		#region ManholeEvents
		/// <summary>
		/// Selects Sections
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void SelectionChanged(object sender, EventArgs e)
		{
			// Only the first selected entity is examined; selecting anything other than a pipe
			// entry does nothing here.
			foreach (var entityobject in m_viewport.Entities)
			{
				if (entityobject.Selected)
				{
					Guid key;
					if (nodeInOutLetSections.TryGetValue(entityobject, out key))
						m_WCProject.CallSelectObjectForAny(key);
					break;
				}
			}
		}
		private void m_viewport_MouseHover(object sender, EventArgs e)
		{
			if (!m_viewport.Focused)
				m_viewport.Focus();  // sonst können wir nicht selektieren
		}
		private void m_viewport_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_owner == null) return;
			// The selection follows the cursor: it is cleared on every move and the entity under
			// the pointer is reselected.
			m_viewport.Entities.ClearSelection();

			int index = m_viewport.GetEntityUnderMouseCursor(e.Location);
			if (index != -1)
			{
				var entityModel = m_viewport.Entities[index];
				entityModel.Selected = true;

				Guid key;
				GridContainer gridContainer = null;
				if (nodeInOutLets.TryGetValue(entityModel, out key))
					gridContainer = m_owner.GetGridContainer(typeof(TORLATIX.WinCan.Data.EF.NODENTRY));
				else if (nodeParts.TryGetValue(entityModel, out key))
					gridContainer = m_owner.GetGridContainer(typeof(TORLATIX.WinCan.Data.EF.NODPART));
				else if (nodeObservations.TryGetValue(entityModel, out key))
					gridContainer = m_owner.GetGridContainer(typeof(TORLATIX.WinCan.Data.EF.NODOBS));

				if (gridContainer != null)
				{
					gridContainer.SetCurrentRecord(key, false);
					gridContainer.GetContainerControl().ActivateControl(gridContainer);
					m_viewport.Focus();
				}
			}
			m_viewport.Invalidate();
		}
		#endregion


		public void SetViewportLayout(ViewportLayout viewport)
		{
			m_viewport = viewport;
			m_viewport.ActionMode = actionType.SelectVisibleByPick;
			m_viewport.SelectionChanged += SelectionChanged;
			m_viewport.MouseMove += m_viewport_MouseMove;
			m_viewport.MouseHover += new System.EventHandler(this.m_viewport_MouseHover);
			if (m_node == null)
				return;
			ConstructManholeGeometry();
		}

		//---
		public void AddSingleSection(EntityObject theObject)
		{
			m_PipeNetwork.AddSingleSection(theObject);
		}

		public void AddSingleManhole(NODE node, bool nodeEntryZeroPointBottom, bool nodeObsZeroPointBottom)
		{
			m_PipeNetwork.AddSingleManhole(node);
			m_nodeEntryZeroPointBottom = nodeEntryZeroPointBottom;
			m_nodeObsZeroPointBottom = nodeObsZeroPointBottom;
		}

		public void ShowManhole(Guid key, List<Object> observationList, List<Object> partsList, List<Object> entriesList)
		{
			if (m_PipeNetwork == null || !m_PipeNetwork.AllNodes.TryGetValue(key, out m_node))
            {
                m_node = null;
            }
			// A list whose first element has the wrong record type is discarded as a whole; later
			// code casts every element without checking.
			if (observationList.Count > 0 && !observationList[0].GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.NODOBS)))
			{
				observationList = null;
			}
			if (partsList.Count > 0 && !partsList[0].GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.NODPART)))
			{
				partsList = null;
			}
			if (entriesList.Count > 0 && !entriesList[0].GetType().Equals(typeof(TORLATIX.WinCan.Data.EF.NODENTRY)))
			{
				entriesList = null;
			}

			m_observations = observationList;
			m_parts = partsList;
			m_entries = entriesList;
			ConstructManholeGeometry();
            
		}

		private void ConstructManholeGeometry()
		{
			if (m_viewport == null)
				return;
			RemoveAllEntities();
			
				double height;
				#region draw a clock

				const double clockRadius = 5.0;  // ensures that all clock marks are visible from above and nodes drawen beneth will not shadow this marks
				MakeClockBlock(clockRadius);

				m_clock = new BlockReference(0, 0, 0, "ClockMarks", 0.0);
				m_clock.Selectable = false;
				base.AddEntity(m_clock);
				#endregion

				if (m_node == null)
					return;
				m_manholeRadius = m_node.Width / 2.0;
				height = (double)(m_node.Height);
                nodeParts.Clear();
				#region create all parts

				var parts = new Dictionary<String, WCNodePart>();
				if (m_parts != null)
				{
					foreach (var part in m_parts)
					{
						var p = ((NODPART)part);
						if (p.NOP_Type == null) continue;
						double size1 = !p.NOP_Size1.HasValue ? -999 : (double)p.NOP_Size1.Value;
						// -999 marks a missing size; the exit value is used when Size1 is missing,
						// and DepthTo when Height is missing.
						if (size1 == -999) size1 = !p.NOP_Exit.HasValue ? -999 : (double)p.NOP_Exit.Value;
						double size2 = !p.NOP_Size2.HasValue ? -999 : (double)p.NOP_Size2.Value;
						double node_height = !p.NOP_Height.HasValue ? -999 : (double)p.NOP_Height.Value;
						if (node_height == -999) node_height = !p.NOP_DepthTo.HasValue ? -999 : (double)p.NOP_DepthTo.Value;  // also fill up with "depthto" if exists
						// Parts are keyed by type, so a later record with the same NOP_Type
						// replaces the earlier one.
						parts[p.NOP_Type] = new WCNodePart(p.NOP_PK, p.NOP_Type, p.NOP_Shape, p.NOP_Material,
																size1, size2, node_height, p.NOP_InsertType);  // size1 and size2 = only needed for recotangular manholes 
					}
				}
				ManholePart.ConstructParts(parts, m_manholeParts, (double)m_node.Width, height);
				#endregion

				// above this line only relative to centre of bottom
				// the manhole may have a height of zero if it is an open connection -> in this case, we do not draw it
				if (height > 0.1)
				{
					// move manhole to geodetical position
					m_clock.InsertionPoint = m_manholeParts[0].m_CenterHole;
					foreach (ManholePart part in m_manholeParts)
						part.m_solidVisible.Regen(0.01);

					// draw observations
					Observations(m_node);                                                        // may change visible (upper) part of manhole

					// draw inlets and outlets
					InOutLets(m_node);

					foreach (ManholePart part in m_manholeParts)
					{
						AddEntity(part.m_solidVisible);
						// Registration happens after all cutting, so the picked entity is the
						// final solid of the part.
						nodeParts.Add(part.m_solidVisible, part.part_ref);
					}
				}
                try
                {
                    // focus on fitting view and render
                    m_viewport.ZoomFit();
                }
                catch
                {

                }
				m_viewport.Invalidate();
			
		}

		/// <summary>
		/// creates a manhole without PDF values, distances, clockpos etc.
		/// </summary>
		/// <param name="preset"></param>
		public void ShowDefaultManhole(ManholePreset preset)
		{
			if (m_viewport == null)
				return;
			RemoveAllEntities();


			#region draw a clock

			const double clockRadius = 5.0;  // ensures that all clock marks are visible from above and nodes drawen beneth will not shadow this marks
			MakeClockBlock(clockRadius);

			m_clock = new BlockReference(0, 0, 0, "ClockMarks", 0.0);
			m_clock.Selectable = false;
			base.AddEntity(m_clock);
			#endregion

			m_node = new Node();
			m_node.Width = 3.0f;
			double height = 7.0;

			#region construct all parts

			var parts = new Dictionary<String, WCNodePart>();
			foreach (var part in preset.GetAllParts())
			{
				parts[part] = new WCNodePart(part);
				parts[part].Size1 = -999;
				parts[part].Size2 = -999;
				parts[part].Height = -999;
			}
			ManholePart.ConstructParts(parts, m_manholeParts, (double)m_node.Width, height);
			#endregion
			// above this line only relative to centre of bottom
			// the manhole may have a height of zero if it is an open connection -> in this case, we do not draw it
			foreach (ManholePart part in m_manholeParts)
				part.m_solidVisible.Regen(0.01);

			// create inlets and outlets                                                 //may change visible (upper) part of manhole
			var numberOfConnections = preset.NumberOfInlets + preset.NumberOfOutlets;
			// Spreads all connections around the 12 hours. Example: 5 connections give distance
			// 2.4, so the first 7 steps are 3 hours apart and later ones 2 hours apart; zero
			// connections fall back to 1.0 instead of dividing into infinity.
			var distance = 12d / numberOfConnections > 0 ? 12d / numberOfConnections : 1.0;
			var firstCeiling = (int)Math.Ceiling(distance);
			var firstFlooor = (int)Math.Floor(distance);
			// Number of leading connections placed at the wider ceiling spacing; when there are 12
			// or more connections it becomes count + 1, so every one uses the ceiling spacing.
			var moduloNumber = (12 - numberOfConnections) > 0 ? (12 - numberOfConnections) : numberOfConnections + 1;

			var connectionList = new List<Connection>();
			for (int i = 0; i < preset.NumberOfInlets; i++)
			{
				var c = new Connection();

				if (i < moduloNumber)
					c.ClockPosition = i * firstCeiling;
				else
				{
					var j = i - moduloNumber;
					c.ClockPosition = moduloNumber * firstCeiling + j * firstFlooor;
				}

				c.Position = 1;  // gut sichtbar auf Wandstärken von 0,5m
				c.FlowFromNode = false;
				InOutLet(m_node, c);
			}
			for (int i = preset.NumberOfInlets; i < numberOfConnections; i++)
			{
				var c = new Connection();
				if (i < moduloNumber)
					c.ClockPosition = i * firstCeiling;
				else
				{
					var j = i - moduloNumber;
					c.ClockPosition = moduloNumber * firstCeiling + j * firstFlooor;
				}

				// Connections past index 11 would repeat clock positions already taken, so they
				// are raised to the second height level to stay visible.
				if (i > 11)
					c.Position = 2;
				else
					c.Position = 1;
				c.FlowFromNode = true;
				InOutLet(m_node, c);
			}
			foreach (ManholePart part in m_manholeParts)
			{
				AddEntity(part.m_solidVisible);
			}

			try
			{
				// focus on fitting view and render
				m_viewport.ZoomFit();
			}
			catch
			{

			}
			m_viewport.Invalidate();
		}

		private void MakeClockBlock(double radius)
		{
			// The clock block is built once per viewport and then reused, so a later call with
			// another radius keeps the first geometry.
			if (m_viewport.Blocks.ContainsKey("ClockMarks"))
				return;
			Block result = new Block();

			const double distMarkToCircle = 0.1;
			double distCharToCircle = radius + distMarkToCircle;
			result.Entities.Add(new Text(0.0, distCharToCircle, 0.01, "12", 1.0, textAlignment.TopCenter));
			result.Entities.Add(new Text(distCharToCircle, 0.0, 0.01, "03", 1.0, textAlignment.BaselineCenter));
			result.Entities.Add(new Text(0.0, -distCharToCircle, 0.01, "06", 1.0, textAlignment.BottomCenter));
			result.Entities.Add(new Text(-distCharToCircle, 0.0, 0.01, "09", 1.0, textAlignment.BaselineRight));
			var circle = new Circle(0.0, 0.0, 0.0, radius);
			circle.Color = Color.DimGray;
			circle.ColorMethod = colorMethodType.byEntity;
			result.Entities.Add(circle);
			ClockBox(result, radius, 0);
			ClockBox(result, radius, 90);
			ClockBox(result, radius, 180);
			ClockBox(result, radius, 270);

			ClockBox(result, radius, 30, 0.5);
			ClockBox(result, radius, 60, 0.5);
			ClockBox(result, radius, 120, 0.5);
			ClockBox(result, radius, 150, 0.5);
			ClockBox(result, radius, 210, 0.5);
			ClockBox(result, radius, 240, 0.5);
			ClockBox(result, radius, 300, 0.5);
			ClockBox(result, radius, 330, 0.5);

			m_viewport.Blocks.Add("ClockMarks", result);
		}
		private void ClockBox(Block clockBlock, double radius, double angleDeg, double scale = 1.0)
		{
			double angleRad = angleDeg * Math.PI / 180.0;
			double x = radius * Math.Cos(angleRad);
			double y = radius * Math.Sin(angleRad);
			double thickness = scale * radius * 0.1;
			double width = scale * radius * 0.05;
			Solid c = Solid.CreateBox(thickness, width, 0.01);
			// Centres the box across its width before rotating, so the mark sits symmetric on its
			// radial line and points inward from the circle.
			c.Translate(0, -width / 2.0, 0);
			c.Rotate(angleRad + Math.PI, Vector3D.AxisZ);
			c.Translate(x, y, 0);
			c.Color = Color.DimGray;
			c.ColorMethod = colorMethodType.byEntity;
			clockBlock.Entities.Add(new SolidNoShadow(c));
		}

		protected override void RemoveAllEntities()
		{
			base.RemoveAllEntities();
			m_manholeParts.Clear();
		}
		#region inlets and outlets

		private void InOutLets(Node node)
		{
			if (node.Height <= 0.1f)
				return;                                  // should no exist, an open connection has a manhole with height = 0.0
			nodeInOutLetSections.Clear();
			nodeInOutLets.Clear();
			List<Connection> connections = new List<Connection>();
			connections.AddRange(node.InLets);
			connections.AddRange(node.OutLets);

			foreach (var connection in connections)
			{
				if (connection.ClockPosition >= 0)
				{
					InOutLet(node, connection);
				}
			}
		}

		private void InOutLet(Node node, Connection connection)
		{
			const double innerRadius = 0.25;
			const double lengthLeadIn = 4.0;
			double heightLeadIn = m_nodeEntryZeroPointBottom ? connection.Position : node.Height - connection.Position;
			// Clock hours become radians with 30 degrees per hour, and sin/cos are swapped so hour
			// 0 or 12 lies on +Y and hour 3 on +X, matching ClockPos2RotationAngle. Example: hour
			// 3 gives x = 4.0, y = 0.
			double radians = connection.ClockPosition * Math.PI / 6.0;
			double openingHeight = heightLeadIn + innerRadius;
			double x = 0.0 + lengthLeadIn * Math.Sin(radians);
			double y = 0.0 + lengthLeadIn * Math.Cos(radians);

			Point3D pipeTip = new Point3D(x, y, openingHeight);
			Point3D pipeBase = new Point3D(0.0, 0.0, openingHeight);

			// everything outside the hole will be cut away

			Solid sectionVisible = Solid.CreateCylinder(innerRadius, pipeTip, pipeBase, 20);
			// A 5 cm wall is left after subtracting a smaller coaxial cylinder from the pipe
			// cylinder.
			Solid notVisible = Solid.CreateCylinder(innerRadius - 0.05, pipeTip, pipeBase, 20);
			Solid sectionInner = Solid.Difference(sectionVisible, notVisible)[0];

			ManholePart part = null;
			// The pipe is cut into the first part whose height range holds the pipe axis; if no
			// part fits, nothing is drawn.
			foreach (ManholePart part1 in m_manholeParts)
			{
				if (part1.HeightFits(openingHeight))
				{
					part = part1;
					break;
				}
			}
			if (part == null)
				return;
			sectionVisible.Translate(part.m_CenterHole);
			sectionInner.Translate(part.m_CenterHole);

			part.m_solidVisible = CutAway(part.m_solidVisible, sectionVisible);   // should also have one cm delay from hole to prevent widh flickering, but good enough

			sectionInner = CutAway(sectionInner, part.m_solidInner);

			sectionInner.Color = connection.FlowFromNode ? Color.SkyBlue : Color.Tomato;
			sectionInner.ColorMethod = colorMethodType.byEntity;
			AddEntity(sectionInner);

			// The section key is read from Entry, so a connection that has a Section but no Entry
			// cannot be mapped.
			if (connection.Section != null && connection.Entry != null)
				nodeInOutLetSections.Add(sectionInner, (Guid)connection.Entry.NOE_Section_REF);
			if (connection.Entry != null)
				nodeInOutLets.Add(sectionInner, (Guid)connection.Entry.NOE_PK);
		}

		protected Solid RotateObservation(Solid solid, int clockPos1)
		{
			double eta = ClockPos2RotationAngle(clockPos1);   
			solid.Rotate(eta, Vector3D.AxisZ);
			return solid;
		}

		private double ClockPos2RotationAngle(int clockPos)
		{
			// Clock hours map to angles counter-clockwise from +X: hour 12 gives 90 degrees (+Y),
			// hour 3 gives 0 (+X), hour 6 gives -90 degrees, hour 9 gives -180 degrees, so
			// positions run clockwise when seen from above.
			double eta = (90.0 - 30.0 * clockPos) * Math.PI / 180.0;  // clockpos 12 points into y-direction, clockpos 3 into x-direction
			return eta;
		}
		#endregion
		#region observations
		protected void DrawContinuousDefect(NodeObservation startObs, NodeObservation endObs, ContinuousDefectsUserData userdata)
		{
			Solid solid = null;
			Color color = Color.White;
			Guid key = startObs.m_obsRef;

			if (endObs == null)
			{
				// A lone start without an end is drawn as a single 4-long marker box centred on
				// its axis.
				solid = Solid.CreateBox(4, 0.05, 0.05);
				solid.Translate(0, -0.025, -0.025);
				color = Color.DeepPink;
			}
			else
			{
				// Wraps the end position past 12 so the sweep always runs forward. Example: start
				// 10, end 2 becomes end 14, which is 4/12 of a turn.
				if (endObs.m_clockPos1 < startObs.m_clockPos1)  // clockPos1 is never 0 to 0
				{
					endObs.m_clockPos1 = endObs.m_clockPos1 + 12;
				}

				if (endObs.m_clockPos1 == startObs.m_clockPos1)
				{
					color = Color.Green;
					if (endObs.m_distance < startObs.m_distance)
					{
						var swap = endObs;
						endObs = startObs;
						startObs = swap;
					}
					// For the same clock position, the start and end are swapped when needed so
					// the box height is never negative.
					solid = Solid.CreateBox(4, 0.05, endObs.m_distance - startObs.m_distance);
					solid.Translate(0, -0.025, 0);
				}
				else
				{
					// A fractional turn count (for example 4 hours gives 0.333) sets both the
					// helix length and its segment count, 48 segments per full turn.
					var turns = (endObs.m_clockPos1 - startObs.m_clockPos1) / 12.0;
					var pitch = (endObs.m_distance - startObs.m_distance) / turns;   // this is the length of a 3D fold over one turn, could be even negative -> reverses the turns around z-axis
					// A pitch near zero would collapse the helix into a flat, empty mesh, so it is
					// held at a minimum magnitude.
					if (Math.Abs(pitch) < 0.001)  // prohibits empty meshes, but helix is already nailed down. This is a rare case anyhow and will set a defect to "one meter", but that's better than nothing
						pitch = 0.001;
					solid = ObservationHelix(0.20, 4.0, pitch, turns, (int)(48.0 * turns), 0.05);
					color = Color.Yellow;
				}
				DrawObsKey(endObs.m_obsKey.ToString(), endObs.m_clockPos1, endObs.m_distance, color);
			}   // done for all defect drawings

			solid.Translate(0, 0, startObs.m_distance);
			solid = RotateObservation(solid, startObs.m_clockPos1);

			foreach (ManholePart part in m_manholeParts)     // may use clip element as it does not need intersect abilities
			{
				var clippedDefect = Intersect(solid, part.m_solidInner); // the part needs more height than the defect, but it must stand on ground and not 2cm above, to see all sectors from above, no shadow for center defect
				if (clippedDefect == null)
					continue;
				clippedDefect = CutAway(clippedDefect, part.m_solidClip);
				clippedDefect.Color = color;
				clippedDefect.ColorMethod = colorMethodType.byEntity;
				var solidNS = new SolidNoShadow(clippedDefect);
				AddEntity(solidNS);
				nodeObservations.Add(solidNS, key);
			}
			DrawObsKey(startObs.m_obsKey.ToString(), startObs.m_clockPos1, startObs.m_distance, color);
		}

		protected void Observations(Node node)
		{
			var observations = new List<NodeObservation>();
			Guid obs_pk;
			int? obs_clockpos1, obs_clockpos2, obs_sortorder;
			nodeObservations.Clear();

			if (m_observations == null)
				return;
			foreach (var observation_given in m_observations)
			{
				var obs = (NODOBS)observation_given;
				obs_pk = obs.OBS_PK;
				obs_clockpos1 = obs.OBS_ClockPos1;
				obs_clockpos2 = obs.OBS_ClockPos2;
				obs_sortorder = obs.OBS_SortOrder;
				decimal? observationDepth = obs.OBS_Depth;
				string opCode = obs.OBS_OpCode;
				string cd_Code1 = obs.OBS_CD_Code1;

				if (opCode != null)
				{
					// Compares only the first three characters of the operation code, without
					// regard to case.
					var opCodeUpperCase = opCode.ToUpper().Substring(0, opCode.Length > 3 ? 3 : opCode.Length);
					if (opCodeUpperCase == "OAO" || opCodeUpperCase == "SAN")
					{
						// observations out or area or siphons are not necessary to be drawn: invisble observations
						continue;
					}
				}

				if (!observationDepth.HasValue || !obs_clockpos1.HasValue)
				{
					// not enough information: visible observations but not drawable
					continue;
				}
				float observationHeight = (float)observationDepth.Value;

				// check if upside down manhole
				observationHeight = m_nodeObsZeroPointBottom ? observationHeight : (float)node.Height - observationHeight;

				// Heights are checked after the upside-down conversion, so only values between 0
				// and the manhole height are drawn.
				if (observationHeight < 0f || observationHeight > m_node.Height)
				{
					// measures larger than manhole not drawable
					continue;
				}

				if (!obs_sortorder.HasValue)
					obs_sortorder = 0;

				// continuous observations detected?
				if (cd_Code1 != null)
				{
					var cdObs = NodeObservation.GetNodeObservation(obs_pk, obs_sortorder.Value, obs_clockpos1.Value, (float)observationDepth.Value, cd_Code1);
					if (cdObs != null) observations.Add(cdObs);
				}
				else
				{
					int observationClockPos1 = (int)obs_clockpos1;
					int observationClockPos2 = observationClockPos1;
					if (obs_clockpos2.HasValue)
					{
						observationClockPos2 = (int)obs_clockpos2;
						// A range from 12 to 12 is treated as a full ring: position 1 becomes 0,
						// which then draws a closed cylinder rather than a zero-length helix.
						if (obs_clockpos1 == 12 && obs_clockpos2 == 12)
						{
							observationClockPos1 = 0;
						}
					}
					var observationLabel = obs_sortorder.ToString();

					Solid solid = null;
					Color color = Color.Red;

					if (observationClockPos1 != observationClockPos2)
					{
						// Same wrap as for continuous defects: an end position below the start
						// moves into the next 12-hour cycle.
						if (observationClockPos2 < observationClockPos1)
						{
							observationClockPos2 = observationClockPos2 + 12;
						}
						if (observationClockPos1 == 0)
						{
							solid = Solid.CreateCylinder(4, 0.05, 48);
							solid.Translate(0, 0, -0.025);
						}
						else
						{
							var turns = (observationClockPos2 - observationClockPos1) / 12.0;
							solid = ObservationHelix(0.20, 4.0, 0.0, turns, (int)(48.0 * turns), 0.05);
						}
						DrawObsKey(observationLabel, observationClockPos2, observationHeight, Color.Red);
					}
					else
					{
						// create template for creation of clips - on observation per solid, also used for checking observation painting and will be cutted away
						solid = Solid.CreateBox(4, 0.05, 0.05);
						solid.Translate(0, -0.025, -0.025);
						color = Color.Blue;
					}
					// dig the observation along the normal vector into the hole, some header depth, like 3 cm and place at correct height
					foreach (var part in m_manholeParts)  // may use clip element as it does not need intersect abilities
					{
						// place the measure correctly
						if (!part.HeightFits(observationHeight))
							continue;


						// Keeps the 0.05 high marker fully inside the part found by HeightFits:
						// its half height of 0.025 plus a 1 mm margin from the bottom, and a
						// similar margin from the top.
						observationHeight = (float)Math.Max(observationHeight, part.m_heightBottom + 0.025 + 0.001);
						observationHeight = (float)Math.Min(observationHeight, part.m_heightTop - 0.026);

						solid.Translate(0, 0, (double)observationHeight);
						solid = RotateObservation(solid, observationClockPos1);

						var clippedObservation = Intersect(solid, part.m_solidInner); // the part needs more height than the defect, but it must stand on ground and not 2cm above, to see all sectors from above, no shadow for center defect
						// The marker is placed in the first part whose height fits; if the clip is
						// empty, no other part is tried.
						if (clippedObservation == null)
						{
							break;
						}

						clippedObservation = CutAway(clippedObservation, part.m_solidClip);

						clippedObservation.Color = color;
						clippedObservation.ColorMethod = colorMethodType.byEntity;
						var solidNS = new SolidNoShadow(clippedObservation);
						AddEntity(solidNS);
						nodeObservations.Add(solidNS, obs_pk);
						break;
					}

					DrawObsKey(observationLabel, observationClockPos1, observationHeight, color);
				}
			}

			ContinuousDefects.Draw(observations, DrawContinuousDefect, null);
		}

		/// <summary>
		/// Draws the observation key and label.
		/// </summary>
		/// <param name="s">The Observation Key.</param>
		/// <param name="clockPos">The clock position.</param>
		/// <param name="height">The observation's height.</param>
		/// <param name="labelColor">Color of the label.</param>
		protected void DrawObsKey(string s, int clockPos, double height, Color labelColor)
		{
			// Position 0, which marks a full ring, and negative positions get no label.
			if (clockPos <= 0)
				return;

			double angleRad = ClockPos2RotationAngle(clockPos);
			var tail = new Point3D(0.10, 0.0, height);
			Point3D pnt2 = null;
			RotatePointZAxis(tail, angleRad);
			// A ray from near the axis outward to 40 times its start point finds where the label
			// meets the wall, stopping at the first part with a hit.
			Segment3D segment = new Segment3D(tail, new Point3D(tail.X * 40, tail.Y *40, tail.Z));
			IList<HitTriangle> trianglesHit = null;
			foreach (var part in m_manholeParts)
			{
				trianglesHit = part.m_solidVisible.FindClosestTriangle(new Identity(), segment);
				pnt2 = FindClosestHit(trianglesHit, tail);
				if (pnt2 != null)
				{
					break;  // save time and get the hit from z-Min and stop
				}
			}
			if (pnt2 == null)
				return;

			var dirVector = new Vector3D(-pnt2.X, -pnt2.Y, 0);
			dirVector.Normalize();
			var head = dirVector * 0.25 + pnt2;
			var leaderLine = new Line(pnt2, head);
			leaderLine.Color = Color.Black;
			leaderLine.ColorMethod = colorMethodType.byEntity;
			AddEntity(leaderLine);

			var leaderText = new LeaderAndText(head, s, new Font("Arial", 8.25f), labelColor, new Vector2D());
			leaderText.Fill = true;
			leaderText.FillColor = Color.Black;
			AddLabel(leaderText);
		}

		/// <summary>
		/// Creates a helix from given inner to outer radius, with pitch per turn and actually #turns, using a mesh. 
		/// We need inner and outer radius to always create positive volume meshes in turning direction even
		/// if the radius is smaller than outer and difference to use band carvings.
		/// </summary>
		/// <param name="innerRadius">The inner radius.</param>
		/// <param name="outerRadius">The outer radius.</param>
		/// <param name="pitch">The pitch for one turn.</param>
		/// <param name="turns">The number of revolutions.</param>
		/// <param name="stepsForTurns">The number steps for one turn.</param>
		/// <param name="height">The height of the tube.</param>
		/// <returns>Mesh of the helix</returns>
		private Solid ObservationHelix(double innerRadius, double outerRadius, double pitch, double turns, int stepsForTurns, double height)
		{
			var vertices = new List<Point3D>();
			var parameter = new List<Tuple<double, double>>();
			Mesh helix = new Mesh();
			helix.NormalAveragingMode = meshNormalAveragingType.None;
			List<IndexTriangle> triangleList = new List<IndexTriangle>();

			// Although named totalTurns, this is the total rise along Z: pitch times turns.
			double totalTurns = pitch * turns;
			double pitchLocal = totalTurns / stepsForTurns;

			parameter.Add(new Tuple<double, double>(0, 0));
			// A negative angle winds the helix clockwise when seen from above, so it runs the same
			// way as the clock positions.
			double angleTotal = -2 * Math.PI * turns;
			double angleLocal = angleTotal / stepsForTurns;

			for (int i = 1; i < stepsForTurns; i++)
			{
				parameter.Add(new Tuple<double, double>(i * angleLocal, i * pitchLocal));
			}
			// The final point is set exactly rather than by summing steps, so the end has no
			// rounding drift.
			parameter.Add(new Tuple<double, double>(angleTotal, totalTurns));
			var helixPoints = new List<Tuple<Point3D, Point3D>>();

			foreach (var para in parameter)
			{
				var x = Math.Cos(para.Item1);
				var y = Math.Sin(para.Item1);
				helixPoints.Add(new Tuple<Point3D, Point3D>(new Point3D(x * innerRadius, y * innerRadius, para.Item2),
															new Point3D(x * outerRadius, y * outerRadius, para.Item2))); // first point on top, second at bottom
			}

			
			Vector3D helixTangent = new Vector3D();
			for (int i = 0; i < stepsForTurns; i++)
			{
                // we draw bands-segments, so we need current and next from the sequence and calculate only once
				helixTangent = new Vector3D(helixPoints[i].Item2, helixPoints[i + 1].Item2);
				HelixVertices(vertices, helixTangent, helixPoints[i], height);
			}
			// The last point reuses the previous tangent because it has no following point.
			HelixVertices(vertices, helixTangent, helixPoints[stepsForTurns], height);  // the last one is not in the sequence

			// all vertices calculated, our ribbon has a  height, so we need two triangle per side and top and bottom caps on open ends
			triangleList.Add(new IndexTriangle(1, 2, 0));  // one bottom cap
			triangleList.Add(new IndexTriangle(1, 3, 2));

			int targetNodeIndex = 0;
			for (int i = 0; i < stepsForTurns; i++)
			{
				// Each helix point adds four vertices: inner-minus, inner-plus, outer-minus,
				// outer-plus, so the next point starts 4 indices later.
				targetNodeIndex = i * 4;

				// outer side first two triangles -> anti-clockwise, gives normal to outward
				triangleList.Add(new IndexTriangle(targetNodeIndex+1, targetNodeIndex+7, targetNodeIndex+3));
				triangleList.Add(new IndexTriangle(targetNodeIndex+1, targetNodeIndex+5, targetNodeIndex+7));

				// bottom face of ribbon  = next two triangles, we look from bottom in the visual, nodes are seen clockwise
				triangleList.Add(new IndexTriangle(targetNodeIndex, targetNodeIndex+5, targetNodeIndex+1));
				triangleList.Add(new IndexTriangle(targetNodeIndex, targetNodeIndex+4, targetNodeIndex+5));

				// inner side faces, again point outward, here we look from top, clockwise nodes
				triangleList.Add(new IndexTriangle(targetNodeIndex+2, targetNodeIndex+3, targetNodeIndex+6));   // look from the inside, pointing inwards and up because we read them along the folding path
				triangleList.Add(new IndexTriangle(targetNodeIndex+3, targetNodeIndex+7, targetNodeIndex+6));

				// top face of ribbon , we look from up, nodes are seen anti-clockwise
				triangleList.Add(new IndexTriangle(targetNodeIndex+4, targetNodeIndex+2, targetNodeIndex+6));
				triangleList.Add(new IndexTriangle(targetNodeIndex+4, targetNodeIndex, targetNodeIndex+2));
			}

            targetNodeIndex = stepsForTurns * 4;
			// create the cap on open end, also two triangles
			triangleList.Add(new IndexTriangle(targetNodeIndex, targetNodeIndex+2, targetNodeIndex+1));
			triangleList.Add(new IndexTriangle(targetNodeIndex + 2, targetNodeIndex +3, targetNodeIndex+1));

			helix.Vertices = vertices.ToArray();
			helix.Triangles = triangleList.ToArray();

			return helix.ConvertToSolid();
        }

		// calculates vertices of one ribbon-segment, two points inside, two at the outer border of tube, all at top and bottom height wise
		private void HelixVertices(List<Point3D> vertices, Vector3D tangent, Tuple<Point3D, Point3D> helixPoint, double height)
		{
			// The band normal is the cross product of the radial direction and the tangent; it is
			// scaled to half the tube height so the band is centred on the path.
			Vector3D normal = Vector3D.Cross(new Vector3D(helixPoint.Item2, helixPoint.Item1), tangent);  // up or down depends on tube winding
			normal.Normalize();
			normal *= 0.5 * height;
			// now we have the normal vector and the points gives us start and end, normal style we define 4 vertices, inner stars from top face
			vertices.Add(helixPoint.Item1 - normal);
			vertices.Add(helixPoint.Item1 + normal);
			vertices.Add(helixPoint.Item2 - normal);
			vertices.Add(helixPoint.Item2 + normal);
		}
		#endregion
	}
}
