/*
 * Point is a plain pair of float coordinates that serializes as X followed by Y. The explicit
 * ISerializable members do the field-by-field work. The nested Shapes struct lets the generic
 * serializer create, write and read a Point through Formatter.WriteStruct and Parser.ReadStruct,
 * as Circle's Shapes does.
 */
namespace GeneratedCommon
{
	using Perf.Serialization;

	namespace CommonTypes.Shapes
	{
		public partial struct Point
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

			public Point(
			  float x = 0,
			  float y = 0)
			{
				_X = x;
				_Y = y;
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Point : ISerializable
		{
			int ISerializable.Discriminator { get => 0; }

			/// <summary>
			/// Writes X before Y; Deserialize reads them back in that order.
			/// </summary>
			public void Serialize(ref Formatter f, Indexes i = default)
			{
				f.Write(ref _X);
				f.Write(ref _Y);
			}

			public void Deserialize(ref Parser p, Indexes i = default)
			{
				p.Read(ref _X);
				p.Read(ref _Y);
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Point
		{
			public partial struct Shapes
				: SActivator<Point>, SRead<Point>, SWrite<Point>
			{
				/// <summary>
				/// Discriminator is ignored; the result is the origin (0, 0).
				/// </summary>
				public Point CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref Point x, Indexes i = default)
					=> f.WriteStruct(ref x, i);

				public bool Read(ref Parser p, ref Point x, Indexes i = default)
					=> p.ReadStruct<Point, Shapes>(ref x, i);
			}
		}
	}
}
