/*
 * Animates one text glyph independently in position, character, colour and alpha. Each animation
 * has a frame counter that is −1 when idle. An *Animate call loads the counter, and each Update
 * call advances it one step. Draw renders with the shared font and cross-fades the old and new
 * glyphs while a character change runs. An optional block-glyph background letter fades out when a
 * move starts. It reappears at the new position when the move ends, just before MoveAnimFinished
 * subscribers such as KillOnEvent run.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MyFramework;

namespace Adventure
{
	public class Letter
	{
		/// <summary>
		/// Passed as the DrawString origin, so rotation and placement are centred on this point of
		/// the glyph.
		/// </summary>
		public static Vector2 Origin = new Vector2(4, 8);

		internal string _character;
		internal string OldCharacter, NewCharacter;

		internal Color _colour;
		internal Color OldColour, NewColour;

		internal Vector2 _position;
		internal Vector2 PrevPosition, NewPosition;

		internal float Rotation;

		internal float Alpha;
		internal float NewAlpha, OldAlpha;
		internal byte CharAlpha;

		/// <summary>
		/// The Int fields count down to −1, and the Max fields are the divisors used to turn the
		/// remaining count into a 0..1 progress value.
		/// </summary>
		private int MoveInt, MaxMoveInt;
		private int CharInt, MaxCharInt;
		private int ColourInt, MaxColourInt;
		private int AlphaInt, MaxAlphaInt;

		internal Letter BackGround;
		public bool Kill;

		private bool MoveAnimating { get { return MoveInt >= 0; } }

		private bool CharAnimating { get { return CharInt >= 0; } }

		private bool ColourAnimating { get { return ColourInt >= 0; } }

		private bool AlphaAnimating { get { return AlphaInt >= 0; } }

		public string Character { get { return _character; } }

		/// <summary>
		/// The Dest properties give the target of a running animation, or the current value when
		/// idle.
		/// </summary>
		public string DestCharacter { get { if (CharAnimating) return NewCharacter; else return Character; } }

		public Color Colour { get { return _colour; } }

		public Color DestColour { get { if (ColourAnimating) return NewColour; else return Colour; } }

		public Vector2 Position { get { return _position; } set { _position = value; } }

		public Vector2 DestPosition { get { if (MoveAnimating) return NewPosition; else return Position; } }

		public int MoveAnimSpeed
		{
			get { return MaxMoveInt; }
		}

		public event EventHandler MoveAnimFinished;

		protected virtual void OnMoveAnimFinished(EventArgs e)
		{
			// A black background counts as absent: it is neither faded back in nor drawn. The
			// three-argument constructor passes Color.Black, so those letters carry a background
			// that never shows.
			if (BackGround != null && !BackGround.Colour.Equals(Color.Black))
			{
				BackGround._position = _position;
				BackGround.AlphaAnimate(1, 20);
			}
			if (MoveAnimFinished != null)
				MoveAnimFinished(this, e);
		}

		public static void KillOnEvent(Object sender, EventArgs e)
		{
			(sender as Letter).Kill = true;
		}

		public Letter(string newChar, Color color, Vector2 position, Color? BGColor)
		{
			// Only the first character is kept, and an empty string throws.
			_character = Convert.ToString(newChar[0]);

			_colour = color;
			_position = position;
			PrevPosition = _position;
			NewPosition = _position;

			MoveInt = -1;
			CharInt = -1;
			ColourInt = -1;

			Alpha = 1;
			NewAlpha = Alpha;
			OldAlpha = Alpha;
			AlphaInt = -1;
			// MaxAlphaInt starts at 1 so the division is defined. The other Max fields are only
			// read after their *Animate call has set them.
			MaxAlphaInt = 1;

			Kill = false;

			if (BGColor.HasValue)
			{
				BackGround = new Letter("█", BGColor.Value, _position, null);
				BackGround.Alpha = 0;
			}
		}

		public Letter(string newChar, Color color, Vector2 position)
			: this(newChar, color, position, Color.Black)
		{
		}

		public Letter() : this("0", Color.White, Vector2.Zero)
		{
		}

		public void MoveAnimate(Vector2 ToPoint, int Frames)
		{
			PrevPosition = _position;
			NewPosition = ToPoint;
			MoveInt = Frames;
			// Zero frames becomes a divisor of 1, so one Update jumps straight to the target. A
			// negative count starts no animation, but NewPosition is still overwritten.
			MaxMoveInt = Frames > 0 ? Frames : 1;
			if (BackGround != null)
			{
				BackGround.AlphaAnimate(0, 20);
			}
		}


		public void MoveAnimate(Vector2 ToPoint, Vector2 FromPoint, int Frames)
		{
			_position = FromPoint;
			MoveAnimate(ToPoint, Frames);
		}

		public void CharAnimate(string ToChar, int Frames)
		{
			OldCharacter = _character;
			NewCharacter = ToChar;
			CharInt = Frames;
			MaxCharInt = Frames > 0 ? Frames : 1;
		}

		public void ColourAnimate(Color ToColour, int Frames)
		{
			OldColour = _colour;
			NewColour = ToColour;
			ColourInt = Frames;
			MaxColourInt = Frames > 0 ? Frames : 1;
		}

		public void AlphaAnimate(float ToAlpha, int Frames)
		{
			OldAlpha = Alpha;
			NewAlpha = ToAlpha;
			AlphaInt = Frames;
			MaxAlphaInt = Frames > 0 ? Frames : 1;
		}

		public void AlphaAnimate(float ToAlpha, float FromAlpha, int Frames)
		{
			Alpha = FromAlpha;
			AlphaAnimate(ToAlpha, Frames);
		}

		public void Update()
		{
			if (MoveAnimating)
			{
				// Progress runs from 0 to 1 over Frames+1 updates. With Frames 4 the steps are 0,
				// .25, .5, .75 and 1, and then the finish event fires.
				_position = Vector2.SmoothStep(PrevPosition, NewPosition, 1 - ((float)MoveInt / (float)MaxMoveInt));
				MoveInt--;
				if (MoveInt < 0)
					OnMoveAnimFinished(new EventArgs());
			}
			if (CharAnimating)
			{
				// CharAlpha falls from 255 to 0, which fades the old glyph out. The glyph swaps
				// once the counter passes zero.
				CharAlpha = Convert.ToByte(((float)CharInt / (float)MaxCharInt) * 255);
				CharInt--;
				if (CharInt < 0)
					_character = NewCharacter;
			}
			if (ColourAnimating)
			{
				// The blended colour is opaque; visible transparency comes from Alpha at draw
				// time.
				_colour = ColourOperations.InterpolateColours(OldColour, NewColour, 1 - ((float)ColourInt / (float)MaxColourInt));

				ColourInt--;
			}
			if (AlphaAnimating)
			{
				Alpha = MathHelper.SmoothStep(OldAlpha, NewAlpha, 1 - ((float)AlphaInt / (float)MaxAlphaInt));
				AlphaInt--;
			}

			if (BackGround != null)
			{
				BackGround.Update();
			}

		}

		public void Draw(SpriteBatch Batch, Vector2 Offset)
		{
			if (BackGround != null && !BackGround.Colour.Equals(Color.Black))
			{
				BackGround.Draw(Batch, Offset);
			}
			if (Alpha > 0)
			{
				// The two glyph weights (255−CharAlpha and CharAlpha) sum to 255, scaled by Alpha.
				// The "▐" check uses _character, which is still the old glyph during the change,
				// and shifts that glyph 4 px right.
				if (CharAnimating)
				{
					Batch.DrawString(Global.Font, NewCharacter, _character.Equals("▐") ? _position + new Vector2(4, 0) + Offset : _position + Offset, ColourOperations.ColourAlpha(_colour, Convert.ToByte(((255 - CharAlpha) * Alpha))), Rotation, Origin, 1, SpriteEffects.None, 1);
					Batch.DrawString(Global.Font, OldCharacter, _character.Equals("▐") ? _position + new Vector2(4, 0) + Offset : _position + Offset, ColourOperations.ColourAlpha(_colour, (byte)(CharAlpha * Alpha)), Rotation, Origin, 1, SpriteEffects.None, 1);
				}
				else
				{
					Batch.DrawString(Global.Font, _character, _character.Equals("▐") ? _position + new Vector2(4, 0) + Offset : _position + Offset, ColourOperations.ColourAlpha(_colour, (byte)(255 * Alpha)), Rotation, Origin, 1, SpriteEffects.None, 1);
				}
			}
		}
		public void Draw(SpriteBatch Batch) { Draw(Batch, Vector2.Zero); }

	}
}
