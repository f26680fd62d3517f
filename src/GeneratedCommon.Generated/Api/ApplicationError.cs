/*
 * Defines a three-field error record (type, message, optional message code) and plugs it into two
 * serialization paths. One is a registry path: the static constructor registers field metadata
 * with TypeRepository, and the index-based Get/Set accessors read and write fields by position.
 * The other is a struct-based path: Serialize and Deserialize write and read the backing fields
 * directly, and the Shapes structs and the Pse extension methods give generic helpers a typed way
 * to create, read and write the record. Both enums travel as plain ints. Field positions 0, 1 and
 * 2 must stay the same across the registration, the accessor switches and the write/read order.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace GeneratedCommon.Api
{
	public class ApplicationError : IRecordAccessor, IRecordNumberAccessor, GeneratedCommon.Perf.Serialization.ISerializable
	{
		/// <summary>
		/// Backing fields rather than auto-properties, because Serialize and Deserialize pass them
		/// by ref, which a property cannot be.
		/// </summary>
		private ApplicationErrorType _Type;
		private string _Message;
		private int? _MessageCode;
		/// <summary>
		/// Supports `var (type, message) = error;` and leaves MessageCode out of the tuple.
		/// </summary>
		public void Deconstruct(out ApplicationErrorType type, out string message)
		{
			type = Type;
			message = Message;
		}
		public ApplicationErrorType Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				this._Message = value;
			}
		}
		public int? MessageCode
		{
			get
			{
				return this._MessageCode;
			}
			set
			{
				this._MessageCode = value;
			}
		}
		/// <summary>
		/// Because this overload takes no optional parameters, C# picks it over the other
		/// constructor for `new ApplicationError()`, so the registry factory and
		/// Shapes.CreateInstance get an empty record.
		/// </summary>
		public ApplicationError()
		{
			
		}
		/// <summary>
		/// Every parameter is optional, and the default Type is default(ApplicationErrorType),
		/// which is 0. That value has no named member, since the enum starts at Logout = 1.
		/// </summary>
		public ApplicationError(ApplicationErrorType type = default(ApplicationErrorType), string message = null, int? messageCode = default(int?))
		{
			this.Type = type;
			this.Message = message;
			this.MessageCode = messageCode;
		}
		/// <summary>
		/// Runs once, when the type is first touched, and adds the wire names "type", "message" and
		/// "message_code" at positions 0, 1 and 2. Those positions are the ones the Get/Set switch
		/// cases use. The lambda gives the registry a way to build blank instances.
		/// </summary>
		static ApplicationError()
		{
			TypeRepository.Register(typeof(ApplicationError), new ComplexTypeInfo(typeof(ApplicationError), new List<RecordFieldInfo>() { new RecordFieldInfo(typeof(ApplicationErrorType), "type", 0,  true), new RecordFieldInfo(typeof(string), "message", 1,  false), new RecordFieldInfo(typeof(int?), "message_code", 2,  true)}, 1396607198, () => new ApplicationError(), null));
		}
		/// <summary>
		/// Maps positions to properties in registration order. Any index outside 0 to 2 returns
		/// null instead of throwing, and Type comes back boxed as the enum.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
				{
					return this.Type;
				}
				case 1:
				{
					return this.Message;
				}
				case 2:
				{
					return this.MessageCode;
				}
			}
			return null;
		}
		/// <summary>
		/// Only the numeric fields answer here. Type is converted through int, MessageCode goes
		/// through Number's conversion from int?, and position 1 (Message) or an unknown index
		/// gives default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
				{
					return (int)this.Type;
				}
				case 2:
				{
					return this.MessageCode;
				}
			}
			return default(Number);
		}
		/// <summary>
		/// Unboxes the incoming object, so a value of the wrong type throws InvalidCastException. A
		/// boxed int is accepted for position 0 because enum unboxing allows the underlying type,
		/// but null there throws NullReferenceException. Unknown positions are ignored silently.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
				{
					this.Type = (ApplicationErrorType)value;
				}
				break;
				case 1:
				{
					this.Message = (string)value;
				}
				break;
				case 2:
				{
					this.MessageCode = (int?)value;
				}
				break;
			}
		}
		/// <summary>
		/// No range check is made, so a number such as 42 is stored as (ApplicationErrorType)42.
		/// Position 1 and unknown positions are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
				{
					this.Type = (ApplicationErrorType)(int)value;
				}
				break;
				case 2:
				{
					this.MessageCode = (int?)value;
				}
				break;
			}
		}
    /// <summary>
    /// Always 0. Shapes.CreateInstance ignores the discriminator and builds an ApplicationError
    /// whatever value it gets.
    /// </summary>
    int GeneratedCommon.Perf.Serialization.ISerializable.Discriminator => 0;
    /// <summary>
    /// Writes Type, Message and MessageCode in that fixed order, without field names, so
    /// Deserialize must read them in exactly this order. The Type call resolves to the Pse overload
    /// that writes the enum as an int. The Indexes argument is not used here.
    /// </summary>
    public virtual void Serialize(ref GeneratedCommon.Perf.Serialization.Formatter f, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes))
    {
      Perf.Pse.Write(ref f, ref this._Type);
      GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write(ref f, ref this._Message);
      GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write(ref f, ref this._MessageCode);
    }
    /// <summary>
    /// Fills this existing instance in place, mirroring Serialize. The bool results from each Read
    /// are discarded.
    /// </summary>
    public virtual void Deserialize(ref GeneratedCommon.Perf.Serialization.Parser p, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes))
    {
      Perf.Pse.Read(ref p, ref this._Type);
      GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read(ref p, ref this._Message);
      GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read(ref p, ref this._MessageCode);
    }
    /// <summary>
    /// Hands out a default Shapes boxed as IActivator for callers that work without generics.
    /// </summary>
    public static GeneratedCommon.Perf.Serialization.IActivator Activator => default(Shapes);
    /// <summary>
    /// A stateless struct that bundles creation, reading and writing. Generic helpers such as
    /// ReadClass&lt;ApplicationError, ApplicationError.Shapes&gt; take it as a type argument.
    /// </summary>
    public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<ApplicationError>, GeneratedCommon.Perf.Serialization.SRead<ApplicationError>, GeneratedCommon.Perf.Serialization.SWrite<ApplicationError>, GeneratedCommon.Perf.Serialization.IActivator
    {
      public ApplicationError CreateInstance(int discriminator) => new ApplicationError();
      object GeneratedCommon.Perf.Serialization.IActivator.CreateInstance(int discriminator) => CreateInstance(discriminator);
      public void Write(ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationError x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteClass<ApplicationError>(ref f, ref x, i);
      public bool Read(ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationError x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadClass<ApplicationError, ApplicationError.Shapes>(ref p, ref x, i);
    }
	}
}
namespace GeneratedCommon.Api
{
	public static class ApplicationErrorMessageCodeExtensions
	{
		/// <summary>
		/// Reinterprets a reference to the enum as a reference to int, with no copy, so a write
		/// through the result changes the original variable. This depends on the enum's underlying
		/// type being int.
		/// </summary>
		static ref int AsInt(this ref ApplicationErrorMessageCode x)
		{
			return ref System.Runtime.CompilerServices.Unsafe.As<ApplicationErrorMessageCode, int>(ref x);
		}
    /// <summary>
    /// Writes the enum as its int value. CreateInstance starts from Any, which is 0.
    /// </summary>
    public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<ApplicationErrorMessageCode>, GeneratedCommon.Perf.Serialization.SRead<ApplicationErrorMessageCode>, GeneratedCommon.Perf.Serialization.SWrite<ApplicationErrorMessageCode>
    {
      public ApplicationErrorMessageCode CreateInstance(int discriminator) => ApplicationErrorMessageCode.Any;
      public void Write(ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorMessageCode x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => f.Write((int)x);
      public bool Read(ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorMessageCode x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes))
      {
        // The int is cast without validation, so an unknown code read off the wire survives as an
        // unnamed enum value. x is assigned even when Read reports failure, and the method returns
        // Read's result.
        var r = p.Read(out int y);
        x = (ApplicationErrorMessageCode)y;
        return r;
      }
    }
	}
}
namespace GeneratedCommon.Api
{
	/// <summary>
	/// These numbers are what goes over the wire, so renumbering a member changes how existing data
	/// is read.
	/// </summary>
	public enum ApplicationErrorMessageCode
	{
		Any = 0,
		Disconnected = 1,
		UpdateRequired = 2
	}
}
namespace GeneratedCommon.Api
{
	public static class ApplicationErrorTypeExtensions
	{
		static ref int AsInt(this ref ApplicationErrorType x)
		{
			return ref System.Runtime.CompilerServices.Unsafe.As<ApplicationErrorType, int>(ref x);
		}
    public struct Shapes : GeneratedCommon.Perf.Serialization.SActivator<ApplicationErrorType>, GeneratedCommon.Perf.Serialization.SRead<ApplicationErrorType>, GeneratedCommon.Perf.Serialization.SWrite<ApplicationErrorType>
    {
      /// <summary>
      /// Returns 0, which matches no named member of ApplicationErrorType.
      /// </summary>
      public ApplicationErrorType CreateInstance(int discriminator) => default(ApplicationErrorType);
      public void Write(ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorType x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => f.Write((int)x);
      public bool Read(ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorType x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes))
      {
        // Same pattern as the message-code reader: no range check, the cast happens regardless of
        // the result, and Read's bool is passed back.
        var r = p.Read(out int y);
        x = (ApplicationErrorType)y;
        return r;
      }
    }
	}
}
namespace GeneratedCommon.Api
{
	/// <summary>
	/// Numbering starts at 1, and these ints are the wire form read and written by
	/// ApplicationErrorTypeExtensions.Shapes.
	/// </summary>
	public enum ApplicationErrorType
	{
		Logout = 1,
		Synchronize = 2,
		Update = 3,
		Retry = 4,
		Resession = 5,
		ShouldInitialize = 6,
		None = 7,
		ContactCustomerSupport = 8,
		MustInitialize = 9,
		UpdateMaster = 10,
		Quit = 11
	}
}
namespace GeneratedCommon.Api.Perf
{
	/// <summary>
	/// Gives Formatter and Parser extension overloads for each shape: ApplicationError on its own
	/// and as an array, and both enums on their own, nullable, as arrays and as nullable arrays.
	/// Each overload routes to the generic helper with the matching Shapes struct, and overload
	/// resolution on the ref argument picks the right one.
	/// </summary>
	public static class Pse
	{
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationError x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<ApplicationError, ApplicationError.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationError x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<ApplicationError, ApplicationError.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationError[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<ApplicationError, ApplicationError.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationError[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<ApplicationError, ApplicationError.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorMessageCode x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorMessageCode x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorMessageCode? x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorMessageCode? x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorMessageCode[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorMessageCode[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorMessageCode?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorMessageCode?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<ApplicationErrorMessageCode, GeneratedCommon.Api.ApplicationErrorMessageCodeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorType x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Write<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorType x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.Read<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorType? x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullable<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorType? x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullable<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorType[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteArray<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorType[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadArray<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref p, ref x, i);
    public static void Write(this ref GeneratedCommon.Perf.Serialization.Formatter f, ref ApplicationErrorType?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.WriteNullableArray<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref f, ref x, i);
    public static bool Read(this ref GeneratedCommon.Perf.Serialization.Parser p, ref ApplicationErrorType?[] x, GeneratedCommon.Perf.Serialization.Indexes i = default(GeneratedCommon.Perf.Serialization.Indexes)) => GeneratedCommon.Perf.Serialization.SerializeExetnsions.ReadNullableArray<ApplicationErrorType, GeneratedCommon.Api.ApplicationErrorTypeExtensions.Shapes>(ref p, ref x, i);
	}
}
