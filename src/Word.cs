/*
 * A vocabulary entry holding a name, optional synonyms and an associated action.
 */
using System;

namespace Adventure
{
	public struct Word
	{
		public String[] Synonyms;
		public String Name;
		public GameAction Action;

		public Word(string name, string[] synonyms, GameAction action)
		{
			Name = name;
			Synonyms = synonyms;
			Action = action;
		}

		/// <summary>
		/// Because synonyms is a params array, it can be listed inline; the constructors without
		/// synonyms leave it null.
		/// </summary>
		public Word(string name, params string[] synonyms)
		{
			Name = name;
			Synonyms = synonyms;
			Action = GameAction.None;
		}


		public Word(string name, GameAction action)
		{
			Name = name;
			Synonyms = null;
			Action = action;
		}


		public Word(string name)
		{
			Name = name;
			Synonyms = null;
			Action = GameAction.None;
		}

		/// <summary>
		/// Matching is ordinal and case-insensitive against the name first, then each synonym. A
		/// null Synonyms array is skipped, but a null CompareString throws.
		/// </summary>
		public static bool CompareTo(string CompareString, Word CompareWord)
		{
			if (CompareString.Equals(CompareWord.Name, StringComparison.OrdinalIgnoreCase))
				return true;
			if (CompareWord.Synonyms != null)
				foreach (string Name in CompareWord.Synonyms)
					if (CompareString.Equals(Name, StringComparison.OrdinalIgnoreCase))
						return true;
			return false;
		}
	}
}
