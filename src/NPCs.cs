/*
 * A game object for a crowd that hands Look, Talk and Smell to the nearest NPC by re-parsing a
 * command that names that NPC.
 */
using System;

namespace Adventure
{
	public class NPCs : GameObject
	{
		NPCCollection People;

		public NPCs(Word name, NPCCollection people) : base(name)
		{
			People = people;
		}

		public override string DoAction(GameAction Action)
		{
			NPC Person = People.ClosestItem(Global.Avatar.ScreenPosition);
			if (Person != null)
				switch (Action)
				{
					// Steal, like any unlisted action or the case of no nearby NPC, falls through
					// to the base handling.
					case GameAction.Steal:
						break;
					case GameAction.Look:
						return TextParser.ParseCommand("LOOK " + Person.Name.Name);
					case GameAction.Talk:
						return TextParser.ParseCommand("TALK " + Person.Name.Name);
					case GameAction.Smell:
						return TextParser.ParseCommand("SMELL " + Person.Name.Name);
				}
			return base.DoAction(Action);
		}
	}
}
