/*
 * Rectangle stores its position and size as four independent floats, and no width or height is
 * checked or normalised, so negative sizes pass through unchanged. It serializes in the fixed
 * order X, Y, Width, Height. The nested Shapes struct forwards whole-struct writes and reads to
 * Formatter.WriteStruct and Parser.ReadStruct.
 */
namespace GeneratedCommon
{
	using Perf.Serialization;

	namespace CommonTypes.Shapes
	{
		public partial struct Rectangle
		{
			private float _X;

			public float X
			{
				get => _X;
				set => _X = value;
			}

			private float _Y;

			public float Y
			{
				get => _Y;
				set => _Y = value;
			}

			private float _Width;

			public float Width
			{
				get => _Width;
				set => _Width = value;
			}

			private float _Height;

			public float Height
			{
				get => _Height;
				set => _Height = value;
			}

			public Rectangle(
			  float x = 0,
			  float y = 0,
			  float width = 0,
			  float height = 0)
			{
				_X = x;
				_Y = y;
				_Width = width;
				_Height = height;
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Rectangle : ISerializable
		{
			int ISerializable.Discriminator { get => 0; }

			/// <summary>
			/// Four values in a fixed order with no names or count. Adding a field means changing
			/// both this method and Deserialize in the same position.
			/// </summary>
			public void Serialize(ref Formatter f, Indexes i = default)
			{
				f.Write(ref _X);
				f.Write(ref _Y);
				f.Write(ref _Width);
				f.Write(ref _Height);
			}

			public void Deserialize(ref Parser p, Indexes i = default)
			{
				p.Read(ref _X);
				p.Read(ref _Y);
				p.Read(ref _Width);
				p.Read(ref _Height);
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Rectangle
		{
			public partial struct Shapes
				: SActivator<Rectangle>, SRead<Rectangle>, SWrite<Rectangle>
			{
				/// <summary>
				/// Ignores the discriminator and returns an all-zero rectangle for Read to
				/// overwrite.
				/// </summary>
				public Rectangle CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref Rectangle x, Indexes i = default)
					=> f.WriteStruct(ref x, i);

				public bool Read(ref Parser p, ref Rectangle x, Indexes i = default)
					=> p.ReadStruct<Rectangle, Shapes>(ref x, i);
			}
		}
	}
}
