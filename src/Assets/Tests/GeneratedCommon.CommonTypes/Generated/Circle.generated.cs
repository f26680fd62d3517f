/*
 * Circle is a value type holding a center Point and a float radius, and it is serialized by
 * writing the center first and the radius second. Its ISerializable half moves the two private
 * fields through the Formatter and Parser directly. The nested Shapes struct is the entry point
 * the serializer uses for the type: Write hands the circle to Formatter.WriteStruct and Read hands
 * it to Parser.ReadStruct with Shapes as the shape argument.
 */
namespace GeneratedCommon
{
	using Perf.Serialization;
	using CommonTypes.Shapes.Perf;

	namespace CommonTypes.Shapes
	{
		public partial struct Circle
		{
			private Point _Center;

			public Point Center
			{
				get => _Center;
				set => _Center = value;
			}

			private float _Radius;

			public float Radius
			{
				get => _Radius;
				set => _Radius = value;
			}

			public Circle(
			  Point center = default(Point),
			  float radius = 0)
			{
				_Center = center;
				_Radius = radius;
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Circle : ISerializable
		{
			/// <summary>
			/// Always 0, so every circle reports the same discriminator and CreateInstance has no
			/// subtypes to choose between.
			/// </summary>
			int ISerializable.Discriminator { get => 0; }

			/// <summary>
			/// The field order here is the wire order, and Deserialize must read in the same order.
			/// If the center and radius are swapped in only one method, the bytes are assigned to
			/// the wrong fields.
			/// </summary>
			public void Serialize(ref Formatter f, Indexes i = default)
			{
				f.Write(ref _Center);
				f.Write(ref _Radius);
			}

			public void Deserialize(ref Parser p, Indexes i = default)
			{
				p.Read(ref _Center);
				p.Read(ref _Radius);
			}
		}
	}

	namespace CommonTypes.Shapes
	{
		public partial struct Circle
		{
			public partial struct Shapes
				: SActivator<Circle>, SRead<Circle>, SWrite<Circle>
			{
				/// <summary>
				/// Returns a zeroed circle whatever discriminator is passed. Read then fills that
				/// circle from the stream.
				/// </summary>
				public Circle CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref Circle x, Indexes i = default)
					=> f.WriteStruct(ref x, i);

				public bool Read(ref Parser p, ref Circle x, Indexes i = default)
					=> p.ReadStruct<Circle, Shapes>(ref x, i);
			}
		}
	}
}
