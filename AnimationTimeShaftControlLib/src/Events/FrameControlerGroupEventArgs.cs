/*
 * Takes a list of FrameControler objects and groups them by the ID of each item's CurrentNode, so
 * handlers can look up which controllers belong to each node.
 */
using AnimationTimeShaftControlLib.Elements;
using System;
using System.Collections.Generic;

namespace AnimationTimeShaftControlLib.Events
{
	public class FrameControlerGroupEventArgs : EventArgs
	{
		private readonly List<FrameControler> frameControlerGroup;

		private readonly Dictionary<int, List<FrameControler>> frameControlerDic = new Dictionary<int, List<FrameControler>>();

		public FrameControlerGroupEventArgs(List<FrameControler> frameControlerGroup)
		{
			this.frameControlerGroup = frameControlerGroup;
			Init();
		}

		public Dictionary<int, List<FrameControler>> FrameControlerDic
		{
			get
			{
				return frameControlerDic;
			}
		}

		/// <summary>
		/// Runs once from the constructor. Items keep their list order within each group, so two
		/// items whose nodes both have ID 5 end up, in order, in one list under key 5.
		/// </summary>
		private void Init()
		{
			int key;
			List<FrameControler> list;
			foreach (FrameControler item in frameControlerGroup)
			{
				key = item.CurrentNode.ID;
				if (frameControlerDic.ContainsKey(key))
				{
					list = frameControlerDic[key];
				}
				else
				{
					list = new List<FrameControler>();
					frameControlerDic[key] = list;
				}
				list.Add(item);
			}
		}
	}
}
