/*
 * Wraps a TimeSpan as its own value type. It converts implicitly to and from ElapsedTime in both
 * directions, so either type can be passed where the other is expected. Equality, hashing and
 * ToString all come straight from the wrapped TimeSpan. Serialization writes and reads that single
 * TimeSpan.
 */
using System;

namespace GeneratedCommon
{
	using CommonTypes;
	using Perf.Serialization;
	using WelneLio.Times;

	namespace CommonTypes
	{
		public partial struct ElapsedTimeAlias : ITypeAlias<TimeSpan>, ITypeAlias, IEquatable<ElapsedTimeAlias>			// Generated: Alias
		{
			private readonly TimeSpan _value;

			/// <summary>
			/// Both directions rebuild the target from the source's Value, so no other state
			/// carries over.
			/// </summary>
			public static implicit operator ElapsedTime(ElapsedTimeAlias t) => new ElapsedTime(t.Value);
			public static implicit operator ElapsedTimeAlias(ElapsedTime t) => new ElapsedTimeAlias(t.Value);

			public override string ToString()
			{
				// Prints only the TimeSpan, for example "00:01:30" for 90 seconds.
				return Value.ToString();
			}

			public TimeSpan Value { get => _value; }
			object ITypeAlias.Value { get => _value; }
			public ElapsedTimeAlias(TimeSpan value) { _value = value; }
			public static explicit operator TimeSpan(ElapsedTimeAlias x) => x._value;
			public static explicit operator ElapsedTimeAlias(TimeSpan x) => new ElapsedTimeAlias(x);
			/// <summary>
			/// Two aliases are equal exactly when their TimeSpans have the same ticks.
			/// </summary>
			public static bool operator ==(ElapsedTimeAlias x, ElapsedTimeAlias y) => x._value == y._value;
			public static bool operator !=(ElapsedTimeAlias x, ElapsedTimeAlias y) => x._value != y._value;

			public bool Equals(ElapsedTimeAlias other)
			{
				return _value.Equals(other._value);
			}

			public override bool Equals(object obj)
			{
				return obj is ElapsedTimeAlias x && _value.Equals(x._value);
			}

			public override int GetHashCode()
			{
				return _value.GetHashCode();
			}

		}
	}

	namespace CommonTypes
	{
		public partial struct ElapsedTimeAlias : ISerializable      // Generated: Serializable
		{
			/// <summary>
			/// Always 0; there are no variants.
			/// </summary>
			public int Discriminator { get => 0; }

			public void Serialize(ref Formatter f, Indexes i = default)
				=> f.Write(ref this.ValueRef(), i);

			public void Deserialize(ref Parser p, Indexes i = default)
				=> p.Read(ref this.ValueRef(), i);
		}
	}

	namespace CommonTypes
	{
		public partial struct ElapsedTimeAlias      // Generated: Serializable.Shape
		{
			public partial struct Shapes : SActivator<ElapsedTimeAlias>, SRead<ElapsedTimeAlias>, SWrite<ElapsedTimeAlias>
			{
				public ElapsedTimeAlias CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref ElapsedTimeAlias x, Indexes i = default)
					=> f.Write(ref x.ValueRef(), i);
				/// <summary>
				/// Reads into a local TimeSpan and wraps it. If the parser leaves y untouched, x
				/// becomes a zero duration.
				/// </summary>
				public bool Read(ref Parser p, ref ElapsedTimeAlias x, Indexes i = default)
				{
					TimeSpan y = default;
					var r = p.Read(ref y, i);
					x = (ElapsedTimeAlias)y;
					return r;
				}
			}
		}
	}
}
