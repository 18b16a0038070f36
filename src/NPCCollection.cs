/*
 * Holds NPCs and finds them by nearest screen position or by name.
 */
using System;
using Microsoft.Xna.Framework;

namespace Adventure
{
	public class NPCCollection : System.Collections.ObjectModel.Collection<NPC>
	{
		public NPC ClosestItem(Vector2 Location)
		{
			Vector2 Diff;
			float Length;

			if (Count > 0)
			{
				// 999 acts as a distance cap. If every NPC is 999 or more away, ClosestItem
				// returns null and ClosestDistance returns 999 even though the collection is not
				// empty.
				float MinLength = 999;
				NPC ClosestItem = null;
				for (int I = 0; I < Count; I++)
				{
					Diff = this[I].ScreenPosition - Location;
					Length = Diff.Length();
					if (Length < MinLength)
					{
						MinLength = Length;
						ClosestItem = this[I];
					}
				}
				return ClosestItem;
			}
			return null;
		}

		public NPC getItem(string Name)
		{
			// Returns the first NPC whose name or synonym matches, case-insensitively.
			foreach (var Item in this)
				if (Word.CompareTo(Name, Item.Name))
					return Item;
			return null;
		}

		public float ClosestDistance(Vector2 Location)
		{
			Vector2 Diff;
			float Length;

			if (Count > 0)
			{
				float MinLength = 999;
				for (int I = 0; I < Count; I++)
				{
					Diff = this[I].ScreenPosition - Location;
					Length = Diff.Length();
					if (Length < MinLength)
					{
						MinLength = Length;
					}
				}
				return MinLength;
			}
			// −1 marks an empty collection.
			return -1;
		}

		public float ClosestDistance()
		{
			return ClosestDistance(Global.Avatar.ScreenPosition);
		}
	}
}
