/*
 * The player's own game object, matched by "Self", "Me" or "Eugene". It answers Look and Lick
 * itself and passes every other action to the base.
 */
using System;

namespace Adventure
{
	public class Self : GameObject
	{
		public Self() : base(new Word("Self", new string[] { "Me", "Eugene" }))
		{
		}

		public override string DoAction(GameAction Action)
		{
			switch (Action)
			{
				case GameAction.Look:
					return "You're so hot right now.";
				case GameAction.Lick:
					return "Gnaaah... You can't reach your elbow.";
			}
			return base.DoAction(Action);
		}
	}
}
