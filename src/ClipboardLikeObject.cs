/*
 * Records cut or copy actions as objects that carry any content, a fresh id, a creation time and a
 * dictionary of extra references keyed by type. The two static factory methods build an instance,
 * set its content and append it to one shared static list. The public constructor does not add to
 * that list. Cut reports whether the action given at construction was Cut.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.WinCan.VX
{
	public class ClipboardLikeObject
	{
		#region ENUMS
		public enum Action
		{
			Unknown,
			Cut,
			Copy
		}
		#endregion

		#region VARIABLES
		/// <summary>
		/// Shared by all instances and created by the static constructor. Only the two factory
		/// methods add to it, and nothing here removes entries.
		/// </summary>
		public static List<ClipboardLikeObject> Objects;
		private Guid m_Id;
		private DateTime m_TimeStamp;
		private Dictionary<Type, object> m_References;
		private Action m_Action;
		#endregion

		#region PROPERTIES
		public Guid Id
		{
			get { return this.m_Id; }
		}

		public object Content { get; set; }

		/// <summary>
		/// Null while Content is null, otherwise the runtime type of the content; a string content
		/// gives typeof(string).
		/// </summary>
		public Type ContentType
		{
			get
			{
				Type ret = null;
				if (Content != null)
				{
					ret = Content.GetType();
				}
				return ret;
			}
		}

		public DateTime TimeStamp
		{
			get { return this.m_TimeStamp; }
		}

		public string Title { get; set; }

		public string Information { get; set; }

		/// <summary>
		/// Hands out the instance's own dictionary, so callers add entries to it directly. Each key
		/// type holds at most one object.
		/// </summary>
		public Dictionary<Type, object> References
		{
			get
			{
				return m_References;
			}
		}

		/// <summary>
		/// False for both Copy and Unknown.
		/// </summary>
		public bool Cut
		{
			get
			{
				return this.m_Action == Action.Cut;
			}
		}
		#endregion

		#region METHODS
		static ClipboardLikeObject()
		{
			ClipboardLikeObject.Objects = new List<ClipboardLikeObject>();
		}

		public static ClipboardLikeObject CreateCutObject(object content)
		{
			ClipboardLikeObject ret = new ClipboardLikeObject(Action.Cut);
			ret.Content = content;
			ClipboardLikeObject.Objects.Add(ret);
			return ret;
		}

		public static ClipboardLikeObject CreateCopyObject(object content)
		{
			ClipboardLikeObject ret = new ClipboardLikeObject(Action.Copy);
			ret.Content = content;
			ClipboardLikeObject.Objects.Add(ret);
			return ret;
		}

		/// <summary>
		/// Id and local time are fixed here. The action is first reset to Unknown and then replaced
		/// by the argument.
		/// </summary>
		public ClipboardLikeObject(Action action)
		{
			this.m_Id = Guid.NewGuid();
			this.m_TimeStamp = DateTime.Now;
			this.m_References = new Dictionary<Type, object>();
			this.m_Action = Action.Unknown;

			this.m_Action = action;
		}
		#endregion
	}
}
