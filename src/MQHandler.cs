/*
 * MQHandler is a single shared object that connects the application's internal message bus to two
 * message-queue sockets: a publish socket and a router socket. Init, or SetSockets, must run
 * first. After that, Tick has to be called over and over to service subscriptions and to drain
 * incoming router requests. ProcessReqeust sorts each request by its path: one command is answered
 * with the current project's key, another streams every non-deleted row of one table back to the
 * sender, and a third passes a key to WCMediator. Messaging.NewMessage events are also turned into
 * XML entity messages or project-list notices and published. One ConstructXMLMessage overload per
 * entity type builds every XML body as a command element wrapping a single entity element.
 */
using System;
using TORLATIX.WinCan;
using TORLATIX.WinCan.MQ;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.MQData;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// All state lives in the three socket fields at the bottom of the class. Each instance method
    /// reads the shared instance's fields.
    /// </summary>
    class MQHandler
    {
        #region Singleton

        /// <summary>
        /// Created exactly once by the static constructor. GetInstance always returns this same
        /// object, but creating it does not call Init.
        /// </summary>
        private static readonly MQHandler m_instance;

        /// <summary>
        /// The runtime runs a static constructor once, before the first use of the class, so the
        /// instance exists before GetInstance can be reached.
        /// </summary>
        static MQHandler()
        {
            m_instance = new MQHandler();
        }

        /// <summary>
        /// Private, so the static constructor is the only caller. The fields stay null until Init
        /// or SetSockets assigns them, so Tick, NodeChanged, SectionChanged and the message handler
        /// need one of those to run first.
        /// </summary>
        private MQHandler()
        {
            m_MQContext = null;
            m_publish = null;
            m_replyRouter = null;
        }

        public static MQHandler GetInstance()
        {
            return m_instance;
        }

        #endregion

        #region Internal

        /// <summary>
        /// Initializes MQHandler
        /// </summary>
        public void Init()
        {
            // The context creates both sockets below. Dispose releases it.
            m_MQContext = new MQContext();

            m_publish = m_MQContext.CreatePublish();
            // The publish socket carries NodeChanged, SectionChanged and message-bus traffic to
            // every subscriber.
            m_publish.Bind(119636.ToTransString());

            m_replyRouter = m_MQContext.CreateRouter();
            // The router socket receives requests in Tick and sends the per-requester replies
            // built in SendXMLMessage.
            m_replyRouter.Bind(119680.ToTransString());

            // From here on, every Messaging.NewMessage event reaches Messaging_NewMessage. Calling
            // Init a second time adds a second handler, so each event would be published twice.
            Messaging.NewMessage += Messaging_NewMessage;
        }

        /// <summary>
        /// Disposes MQHandler
        /// </summary>
        public void Dispose()
        {
            // The null check and the reset below make repeated Dispose calls harmless. The socket
            // fields are left as they are.
            if (m_MQContext != null)
            {
                m_MQContext.Dispose();
                m_MQContext = null;
            }
        }

        /// <summary>
        /// Sets the publish and replyrouter when they are creted somewhere else.
        /// </summary>
        /// <param name="publish">A MQ publish socket</param>
        /// <param name="replyRouter">A MQ router socket</param>
        public void SetSockets(MQPublish publish, MQRouter replyRouter)
        {
            // Assigns the sockets without creating a context. If Init never runs, m_MQContext
            // stays null and Dispose does nothing.
            m_publish = publish;
            m_replyRouter = replyRouter;
        }

        /// <summary>
        /// Meant to be called repeatedly. Each call first lets the publish socket handle
        /// subscriptions, then processes every request waiting on the router.
        /// </summary>
        public void Tick()
        {
            // Handle subscriptions
            m_publish.HandleSubscriptions();

            // Handle incoming requests
            MQMessage mqMessage = null;
            // Receive fills mqMessage through the ref parameter on each pass. The loop stops at
            // the first result other than Success, so one Tick may process many requests, or none
            // if nothing is waiting.
            while (m_replyRouter.Receive(ref mqMessage) == MQSocket.ReceiveResult.Success)
            {
                ProcessReqeust(mqMessage);
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Publishes a message for a certain node changed
        /// </summary>
        /// <param name="projectPK">PK of project (of node).</param>
        /// <param name="nodePK">PK of node.</param>
        public void NodeChanged(string projectPK, Guid nodePK)
        {
            // The body carries only nodePK, through XMLMessage.ForID. The second string is the
            // same one the NODE overload of ConstructXMLMessage uses as its element tag.
            XMLMessage xmlMessage = XMLMessage.ForID(
                119724.ToTransString(), 117640.ToTransString(), nodePK);

            // The path is the project key followed by two segments. ProcessReqeust checks for the
            // same 119724 segment, and 119740 is the type segment used for NODE rows in
            // InitRequest and Messaging_NewMessage.
            MQMessage mqMessage = MQMessageUtil.CreateMQMessage(
                    projectPK,
                    119724.ToTransString(),
                    119740.ToTransString(),
                    xmlMessage.ToString());

            // Goes out on the publish socket, so it reaches every subscriber, not one requester.
            this.m_publish.Send(mqMessage);
        }

        /// <summary>
        /// Publishes a message for a certain section changed
        /// </summary>
        /// <param name="projectPK">PK of project (of section).</param>
        /// <param name="sectionPK">PK of section.</param>
        public void SectionChanged(string projectPK, Guid sectionPK)
        {
            // Same shape as NodeChanged, but 115864 is the element tag the SECTION overload uses.
            XMLMessage xmlMessage = XMLMessage.ForID(
                119724.ToTransString(), 115864.ToTransString(), sectionPK);

            // The 119752 type segment matches the one InitRequest and Messaging_NewMessage use for
            // SECTION rows.
            MQMessage mqMessage = MQMessageUtil.CreateMQMessage(
                    projectPK,
                    119724.ToTransString(),
                    119752.ToTransString(),
                    xmlMessage.ToString());

            this.m_publish.Send(mqMessage);
        }

        #endregion

        #region Private

        /// <summary>
        /// Constructs a POINT message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="point">Point entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, POINT point)
        {
            // Every overload follows the same pattern. It opens the command element, then opens an
            // entity element with the primary key passed alongside its tag, adds one attribute per
            // column, and closes both in reverse order.
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // The entity tag string here must match the one passed to WriteEndTag below, or the
            // elements would not pair up.
            xmlMessage.WriteStartTag(119974.ToTransString(), point.POINT_PK);
            xmlMessage.WriteAttribute(119988.ToTransString(), point.POINT_X);
            xmlMessage.WriteAttribute(120006.ToTransString(), point.POINT_Y);
            xmlMessage.WriteAttribute(120024.ToTransString(), point.POINT_Z);
            xmlMessage.WriteAttribute(120042.ToTransString(), point.POINT_GeoObject_FK);
            xmlMessage.WriteEndTag(119974.ToTransString());
            
            // The command element closes last because it encloses the entity element.
            xmlMessage.WriteEndTag(cmd);

            // EndMessage runs after the last end tag and before any caller turns the message into
            // a string with ToString.
            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a GEOOBJX message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="geoObjX">Geoobjx entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, GEOOBJX geoObjX)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // A GEOOBJX message carries only its key, the record reference and the geo-object
            // foreign key.
            xmlMessage.WriteStartTag(120082.ToTransString(), geoObjX.GOX_PK);
            xmlMessage.WriteAttribute(120100.ToTransString(), geoObjX.GOX_Record_REF);
            xmlMessage.WriteAttribute(120132.ToTransString(), geoObjX.GOX_GeoObject_FK);
            xmlMessage.WriteEndTag(120082.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a NODE message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="node">Node entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, NODE node)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // NODE shares the key, type and size attribute strings (53836, 120168, 116576) with
            // the SECTION overload, so matching columns get the same attribute names.
            xmlMessage.WriteStartTag(117640.ToTransString(), node.OBJ_PK);
            xmlMessage.WriteAttribute(53836.ToTransString(), node.OBJ_Key);
            xmlMessage.WriteAttribute(120168.ToTransString(), node.OBJ_Type);
            xmlMessage.WriteAttribute(120188.ToTransString(), node.OBJ_Point_REF);
            xmlMessage.WriteAttribute(117714.ToTransString(), node.OBJ_DepthToInvert);
            xmlMessage.WriteAttribute(116576.ToTransString(), node.OBJ_Size1);
            xmlMessage.WriteEndTag(117640.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a NODPART message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="nodePart">Node part entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, NODPART nodePart)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // NODPART writes ten values, from the parent node key through its sort order.
            xmlMessage.WriteStartTag(120218.ToTransString(), nodePart.NOP_PK);
            xmlMessage.WriteAttribute(120236.ToTransString(), nodePart.NOP_Node_FK);
            xmlMessage.WriteAttribute(120262.ToTransString(), nodePart.NOP_Type);
            xmlMessage.WriteAttribute(120282.ToTransString(), nodePart.NOP_Shape);
            xmlMessage.WriteAttribute(120304.ToTransString(), nodePart.NOP_Size1);
            xmlMessage.WriteAttribute(120326.ToTransString(), nodePart.NOP_Size2);
            xmlMessage.WriteAttribute(120348.ToTransString(), nodePart.NOP_Height);
            xmlMessage.WriteAttribute(120372.ToTransString(), nodePart.NOP_Material);
            xmlMessage.WriteAttribute(120400.ToTransString(), nodePart.NOP_RingCount);
            xmlMessage.WriteAttribute(120430.ToTransString(), nodePart.NOP_SortOrder);
            xmlMessage.WriteEndTag(120218.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a SECTION message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="section">Section entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, SECTION section)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // SECTION is the widest message after SECOBS. It includes the from/to node and point
            // references and the section reference.
            xmlMessage.WriteStartTag(115864.ToTransString(), section.OBJ_PK);
            xmlMessage.WriteAttribute(53836.ToTransString(), section.OBJ_Key);
            xmlMessage.WriteAttribute(120168.ToTransString(), section.OBJ_Type);
            xmlMessage.WriteAttribute(116576.ToTransString(), section.OBJ_Size1);
            xmlMessage.WriteAttribute(120460.ToTransString(), section.OBJ_Size2);
            xmlMessage.WriteAttribute(120482.ToTransString(), section.OBJ_Unit);
            xmlMessage.WriteAttribute(104594.ToTransString(), section.OBJ_Length);
            xmlMessage.WriteAttribute(115836.ToTransString(), section.OBJ_Material);
            xmlMessage.WriteAttribute(120502.ToTransString(), section.OBJ_FlowDir);
            xmlMessage.WriteAttribute(120528.ToTransString(), section.OBJ_FromNode_REF);
            xmlMessage.WriteAttribute(120564.ToTransString(), section.OBJ_FromPoint_REF);
            xmlMessage.WriteAttribute(120602.ToTransString(), section.OBJ_ToNode_REF);
            xmlMessage.WriteAttribute(120634.ToTransString(), section.OBJ_ToPoint_REF);
            xmlMessage.WriteAttribute(120668.ToTransString(), section.OBJ_Section_REF);
            xmlMessage.WriteEndTag(115864.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a SECINSP message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="secinsp">Secinsp entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, SECINSP secinsp)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // SECINSP carries only its key, the section foreign key and the inspection direction.
            xmlMessage.WriteStartTag(120702.ToTransString(), secinsp.INS_PK);
            xmlMessage.WriteAttribute(120720.ToTransString(), secinsp.INS_Section_FK);
            xmlMessage.WriteAttribute(120752.ToTransString(), secinsp.INS_InspectionDir);
            xmlMessage.WriteEndTag(120702.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Constructs a SECOBS message.
        /// </summary>
        /// <param name="cmd">Command string.</param>
        /// <param name="secobs">Secobs entity.</param>
        private XMLMessage ConstructXMLMessage(string cmd, SECOBS secobs)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);
            xmlMessage.WriteStartTag(cmd);

            // SECOBS writes fifteen columns after its key: the inspection link, references,
            // distance, codes, clock positions and the four quantity values.
            xmlMessage.WriteStartTag(120790.ToTransString(), secobs.OBS_PK);
            xmlMessage.WriteAttribute(120806.ToTransString(), secobs.OBS_Inspection_FK);
            xmlMessage.WriteAttribute(120844.ToTransString(), secobs.OBS_LateralSection_REF);
            xmlMessage.WriteAttribute(120892.ToTransString(), secobs.OBS_StartPoint_REF);
            xmlMessage.WriteAttribute(120932.ToTransString(), secobs.OBS_Distance);
            xmlMessage.WriteAttribute(120960.ToTransString(), secobs.OBS_OpCode);
            xmlMessage.WriteAttribute(120984.ToTransString(), secobs.OBS_Observation);
            xmlMessage.WriteAttribute(121018.ToTransString(), secobs.OBS_ClockPos1);
            xmlMessage.WriteAttribute(121048.ToTransString(), secobs.OBS_ClockPos2);
            xmlMessage.WriteAttribute(121078.ToTransString(), secobs.OBS_CodeTypeFlags);
            xmlMessage.WriteAttribute(121116.ToTransString(), secobs.OBS_BendClkH);
            xmlMessage.WriteAttribute(121144.ToTransString(), secobs.OBS_JointAngle);
            xmlMessage.WriteAttribute(121176.ToTransString(), secobs.OBS_Q1_Value);
            xmlMessage.WriteAttribute(121204.ToTransString(), secobs.OBS_Q2_Value);
            xmlMessage.WriteAttribute(121232.ToTransString(), secobs.OBS_U1_Value);
            xmlMessage.WriteAttribute(121260.ToTransString(), secobs.OBS_U2_Value);
            xmlMessage.WriteEndTag(120790.ToTransString());

            xmlMessage.WriteEndTag(cmd);

            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Processes the incoming reqeust with the given MQMessage object.
        /// </summary>
        /// <param name="mqmessage">The recieved MQMessage</param>
        private void ProcessReqeust(MQMessage mqmessage)
        {
            // Without a current project, every request is dropped. It has already been taken from
            // the router, but no reply is sent.
            if (WCProject.CurrentProject == null) return;

            if (mqmessage == null || mqmessage.frames == null) return;

            // frames[0] is kept as the sender's identity and sent back as the first frame of each
            // reply, so the router can address it.
            int frameCount = mqmessage.frames.Count();
            if (frameCount < 2) return;

            MQFrame identity = mqmessage.frames[0];
            string path      = mqmessage.frames[1].ToString();

            // The path must yield at least a project key and a command. For example, a path of
            // project key, command and type splits into three entries, and split[2] is the type.
            string[] split = MQMessageUtil.SplitPath(path);
            if (split == null || split.Length < 2) return;

            Guid projectGuid;
            // A first segment that is not a valid Guid ends processing silently.
            if (!Guid.TryParse(split[0], out projectGuid)) return;

            // This may be null. Only the branches that need it check for null. The first command
            // answers with CurrentProject whatever project the path named.
            WCProject wcproject = WCProject.GetProject(projectGuid);

            if (split[1] == 121288.ToTransString())
            {
                // The reply echoes the request's path and carries only the current project's
                // PRJ_PK.
                XMLMessage xmlMessge = XMLMessage.ForID(
                    121288.ToTransString(),
                    121322.ToTransString(),
                    WCProject.CurrentProject.ThisProject.PRJ_PK);
                SendXMLMessage(identity, path, xmlMessge);
            }
            else if (split[1] == 121310.ToTransString())
            {
                // A type segment and an existing project are both required before InitRequest can
                // index split[2] and query the project's database.
                if (wcproject == null || split.Length < 3)
                {
                    return;
                }

                InitRequest(identity, split, wcproject);
            }
            else if (split[1] == 119724.ToTransString())
            {
                // A third frame is also required, because its XML text holds the key that
                // XMLMessage.GetID extracts.
                if (wcproject == null || split.Length < 3 || frameCount < 3)
                {
                    return;
                }

                string type = split[2];
                Guid pk     = XMLMessage.GetID(mqmessage.frames[2].ToString());

                // The type strings match the ones used for NODE, SECTION and SECOBS in
                // InitRequest. Any other type is ignored.
                if      (type == 119740.ToTransString()) WCMediator.GetInstance().OnNodeClick(this, pk, wcproject);
                else if (type == 119752.ToTransString()) WCMediator.GetInstance().OnSectionClick(this, pk, wcproject);
                else if (type == 119848.ToTransString()) WCMediator.GetInstance().OnSectionObservationClick(this, pk, wcproject);
            }
        }

        /// <summary>
        /// Initializes the start request
        /// </summary>
        /// <param name="identity">Identity of other computer.</param>
        /// <param name="cmdSplit">Split path of the request.</param>
        /// <param name="wcproject">Project of the request.</param>
        private void InitRequest(MQFrame identity, string[] cmdSplit, WCProject wcproject)
        {
            // Every reply shares one path: the request's project key, 119770 and the requested
            // type. Messaging_NewMessage uses the same middle segment when it publishes updates.
            string cmdTypeSplit = cmdSplit[2];
            XMLMessage xmlMessage;
            string path = MQMessageUtil.CreatePath(cmdSplit[0], 119770.ToTransString(), cmdTypeSplit);

            // Each branch sends one router message per row, all with command 119886. A type that
            // matches no branch sends nothing.
            if (cmdTypeSplit == 119780.ToTransString())
            {
                // Rows with a non-null POINT_Deleted value are left out. The other branches apply
                // the same filter to their own Deleted column, except GEOOBJX.
                var pointLinq = from point in wcproject.UserDatabase.Entity.POINT
                                where point.POINT_Deleted == null
                                select point;

                // The query runs against the project's UserDatabase entity set when enumeration
                // starts. Each row is sent while the results are still being read.
                foreach (POINT point in pointLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), point);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119794.ToTransString())
            {
                // There is no deletion filter here, so every GEOOBJX row is sent.
                var geoObjXLinq = from geoObjX in wcproject.UserDatabase.Entity.GEOOBJX
                                  select geoObjX;

                foreach (GEOOBJX geoObjX in geoObjXLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), geoObjX);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119740.ToTransString())
            {
                var nodeLinq = from node in wcproject.UserDatabase.Entity.NODE
                                where node.OBJ_Deleted == null
                                select node;

                foreach (NODE node in nodeLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), node);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119812.ToTransString())
            {
                var nodePartLinq = from nodePart in wcproject.UserDatabase.Entity.NODPART
                                    where nodePart.NOP_Deleted == null
                                    select nodePart;

                foreach (NODPART nodePart in nodePartLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), nodePart);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119752.ToTransString())
            {
                var sectionLinq = from section in wcproject.UserDatabase.Entity.SECTION
                                    where section.OBJ_Deleted == null
                                    select section;

                foreach (SECTION section in sectionLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), section);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119830.ToTransString())
            {
                var secObsInspLinq = from secinsp in wcproject.UserDatabase.Entity.SECINSP
                                        where secinsp.INS_Deleted == null
                                        select secinsp;

                foreach (SECINSP secinsp in secObsInspLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), secinsp);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
            else if (cmdTypeSplit == 119848.ToTransString())
            {
                // Observations are filtered on OBS_Deleted. They are replied under the same 119848
                // type that Messaging_NewMessage uses when publishing a SECOBS.
                var secObsObsLinq = from secobs in wcproject.UserDatabase.Entity.SECOBS
                                    where secobs.OBS_Deleted == null
                                    select secobs;

                foreach (SECOBS secobs in secObsObsLinq)
                {
                    xmlMessage = ConstructXMLMessage(119886.ToTransString(), secobs);
                    this.SendXMLMessage(identity, path, xmlMessage);
                }
            }
        }

        /// <summary>
        /// Sends a reply to the request.
        /// </summary>
        /// <param name="identity">Identity of other computer.</param>
        /// <param name="path">Address of route.</param>
        /// <param name="xmlMessage">XML message to send.</param>
        private MQSocket.SendResult SendXMLMessage(
            MQFrame identity, string path, XMLMessage xmlMessage)
        {
            // The three frames are identity, path and XML body, in that order. Identity comes
            // first so the router delivers the reply to the sender of the request.
            MQMessage mqMessage = new MQMessage();
            mqMessage.AddFrame(identity);
            mqMessage.AddFrame(path);
            mqMessage.AddFrame(xmlMessage.ToString());
            // Sends on the router socket, not the publish socket, so only the requesting peer
            // receives it. The send result is returned to the caller.
            return this.m_replyRouter.Send_Retry(mqMessage, 1);
        }

        #endregion

        #region Sending WCMediator messages to publish socket

        /// <summary>
        /// Whenever we get a new message we send it to subscribers
        /// </summary>
        /// <param name="sender">Origin</param>
        /// <param name="message">Message</param>
        /// <param name="args">All possible arguments</param>
        void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            XMLMessage xmlMessage = null;

            // Only the three update messages and CLAB_PROJECTSCHANGED publish anything. Every
            // other Messages value falls through the switch with no effect.
            switch (message)
            {
                case Messages.INFO_NODUPDATED:
                case Messages.INFO_GEOOBJXUPDATED:
                case Messages.INFO_GRAPHREPAINT:
                    // INFO_GRAPHREPAINT keeps 119886, the same command InitRequest uses for bulk
                    // rows. The other two messages replace it. For example, INFO_NODUPDATED with a
                    // NODE argument gives command 121340 and type 119740, published under project
                    // key, 119770, 119740.
                    string command = 119886.ToTransString();
                    if (message == Messages.INFO_NODUPDATED)      command = 121340.ToTransString();
                    if (message == Messages.INFO_GEOOBJXUPDATED)  command = 121356.ToTransString();

                    // Only the runtime type of the first argument is compared, and only an exact
                    // match counts. An object of a derived type matches no branch, and nothing is
                    // published for it.
                    Type argType = args[0].GetType();

                    // The project key comes from the current project, not from the entity being
                    // sent.
                    string projectPK = WCProject.CurrentProject.ThisProject.PRJ_PK.ToString();
                    string type      = null;

                    if (argType.Equals(typeof(POINT)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as POINT);
                        type       = 119780.ToTransString();
                    }
                    else if (argType.Equals(typeof(GEOOBJX)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as GEOOBJX);
                        type       = 119794.ToTransString();
                    }
                    else if (argType.Equals(typeof(NODE)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as NODE);
                        type       = 119740.ToTransString();
                    }
                    else if (argType.Equals(typeof(NODPART)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as NODPART);
                        type       = 119812.ToTransString();
                    }
                    else if (argType.Equals(typeof(SECTION)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as SECTION);
                        type       = 119752.ToTransString();
                    }
                    else if (argType.Equals(typeof(SECINSP)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as SECINSP);
                        type       = 119830.ToTransString();
                    }
                    else if (argType.Equals(typeof(SECOBS)))
                    {
                        xmlMessage = this.ConstructXMLMessage(command, args[0] as SECOBS);
                        type       = 119848.ToTransString();
                    }

                    // This stays null when the argument type matched none of the seven entities.
                    // In that case nothing is sent.
                    if (xmlMessage != null)
                    {
                        MQMessage mqMessage = MQMessageUtil.CreateMQMessage(
                                projectPK,
                                119770.ToTransString(),
                                type,
                                xmlMessage.ToString());

                        this.m_publish.Send(mqMessage);
                    }

                    break;

                case Messages.CLAB_PROJECTSCHANGED:

                    // Publishes one notice per entry in WCProject.Projects, keyed by that
                    // project's Guid, with a null body. If there are no projects, nothing is
                    // published.
                    foreach (KeyValuePair<Guid, WCProject> kvp in WCProject.Projects)
                    {
                        MQMessage mqMessage = MQMessageUtil.CreateMQMessage(
                                kvp.Key,
                                121372.ToTransString(),
                                121390.ToTransString(),
                                null);

                        this.m_publish.Send(mqMessage);
                    }
                    break;
            }
        }   

        #endregion

        #region Membervariables

        /// <summary>
        /// Owns the sockets Init creates. It stays null when the sockets come from SetSockets.
        /// </summary>
        private MQContext m_MQContext;
        /// <summary>
        /// Socket for messages sent to all subscribers.
        /// </summary>
        private MQPublish m_publish;
        /// <summary>
        /// Socket that receives requests and sends replies addressed to a single requester.
        /// </summary>
        private MQRouter  m_replyRouter;

        #endregion
    }
}
