/*
 * Exercises the common value types outside serialization. It covers the identity generators and
 * their boxed interface, ByteAngle's 256-step angle arithmetic, and conversions between the time
 * units. It also covers ShortPercentage scaling and the reflection-style record accessors that
 * TypeRepository hands out for generated types. The last tests check content types by file
 * extension, inventory lookup by Id and Id64, and the remaining helpers. Many assertions pin exact
 * truncation and wrap-around values, so changes to rounding show up here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Api;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.CommonTypes.Resources;
using GeneratedCommon.CommonTypes.Unsafe;
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using WelneLio.Times;
using Xunit;

namespace GeneratedCommon.Tests
{
    public class CommonTypesTests
    {
        /// <summary>
        /// Minimal IInventory whose GetItem matches items by the long inside their Identity. Single
        /// throws if no item, or more than one, matches.
        /// </summary>
        private class Inventory : IInventory<IdValue<Color>>
        {
            public IdValue<Color>[] Items;

            public IdValue<Color> GetItem(Identity id) => Items.Single(x => ((IIdentifiable)x).Id.Value == id.Value);
        }

        [Fact]
        public void IdentityGeneratorsCountFromTheirStart()
        {
            // Generators return their start value first, then count up by one. Calls through the
            // generic object and the boxed IIdentityGenerator share one counter: 5, then 6.
            var typed = new IncrementalIdentityGenerator<Color>(new Id<Color>(5));
            Assert.Equal(new Id<Color>(5), typed.Generate());
            IIdentityGenerator boxed = typed;
            Assert.Equal(6, boxed.Generate().Value);

            var ints = new IncrementalIntIdentityGenerator(10);
            var longs = new IncrementalLongIdentityGenerator(1L << 40);
            var indexes = new IndexesIdentityGenerator(7);
            Assert.Equal(10, ints.Generate());
            Assert.Equal(1L << 40, longs.Generate());
            Assert.Equal(7, indexes.Generate());
            Assert.Equal(11, ((IIdentityGenerator)ints).Generate().Value);
            Assert.Equal((1L << 40) + 1, ((IIdentityGenerator)longs).Generate().Value);
            Assert.Equal(8, ((IIdentityGenerator)indexes).Generate().Value);
        }

        [Fact]
        public void IndexesIdentityGeneratorWrapsPast0x3fff()
        {
            // The index generator returns 0x3fff and then restarts at 0, so its values stay within
            // 0..0x3fff.
            var indexes = new IndexesIdentityGenerator(0x3fff);
            Assert.Equal(0x3fff, indexes.Generate());
            Assert.Equal(0, indexes.Generate());
        }

        [Fact]
        public void ByteAngleConvertsAndComputes()
        {
            // A turn is 256 steps, so 90 degrees is 64 and 192 is three quarters of a turn. Degree
            // reports 192 as -90, so the upper half maps to negative degrees.
            var quarter = ByteAngle.FromDegree(90);
            Assert.Equal(64, quarter.Value);
            Assert.Equal(quarter, ByteAngle.FromRadian(MathF.PI / 2));
            Assert.Equal(MathF.PI / 2, quarter.Radian, 5);
            Assert.Equal(-90f, new ByteAngle(192).Degree);
            // As asserted, angle 64 points along negative X, not positive Y.
            Assert.Equal(-1f, quarter.DirectionVector.X, 5);
            Assert.Equal(0f, quarter.DirectionVector.Y, 5);
            // FromVector must invert DirectionVector exactly for all 256 angles, so neither the
            // sine table nor the atan2 rounding may shift any step.
            for (int a = 0; a < 256; a++)
                Assert.Equal(a, ByteAngle.FromVector(new ByteAngle((byte)a).DirectionVector).Value);
            Assert.Equal(new ByteAngle(32), ByteAngle.FromVector(-1, 1));
            // Arithmetic wraps modulo 256: 200 + 100 = 300 - 256 = 44, and 10 - 20 = -10 + 256 =
            // 246.
            Assert.Equal(new ByteAngle(44), new ByteAngle(200) + new ByteAngle(100));
            Assert.Equal(new ByteAngle(246), new ByteAngle(10) - new ByteAngle(20));
            Assert.Equal(new ByteAngle(128), 2 * quarter);
            Assert.Equal(new ByteAngle(192), quarter * 3);
            // 64 * 3 = 192, and 64 / 4 = 16.
            Assert.Equal(new ByteAngle(16), quarter / 4);
        }

        [Fact]
        public void TimeUnitsConvert()
        {
            // Conversions to coarser units truncate: 2999 ms is 2 s, 179999 ms is 2 min, and 119 s
            // is 1 min. 0.05 h is exactly 3 min.
            Assert.Equal(TimeSpan.FromMilliseconds(1500), new Millisecond(1500).ToTimeSpan());
            Assert.Equal(TimeSpan.FromSeconds(3), new Second(3).ToTimeSpan());
            Assert.Equal(TimeSpan.FromMinutes(2), new Minute(2).ToTimeSpan());
            Assert.Equal(2500, TimeSpan.FromSeconds(2.5).ToMillisecond().Value);
            Assert.Equal(3000, new Second(3).ToMillisecond().Value);
            Assert.Equal(120000, new Minute(2).ToMillisecond().Value);
            Assert.Equal(90, TimeSpan.FromMinutes(1.5).ToSecond().Value);
            Assert.Equal(2, new Millisecond(2999).ToSecond().Value);
            Assert.Equal(120, new Minute(2).ToSecond().Value);
            Assert.Equal(3, TimeSpan.FromHours(0.05).ToMinute().Value);
            Assert.Equal(2, new Millisecond(179999).ToMinute().Value);
            Assert.Equal(1, new Second(119).ToMinute().Value);

            // ElapsedTime and ElapsedTimeAlias convert implicitly in both directions and keep the
            // exact tick count.
            var elapsed = new ElapsedTime(TimeSpan.FromTicks(42));
            ElapsedTimeAlias alias = elapsed;
            ElapsedTime back = alias;
            Assert.Equal(TimeSpan.FromTicks(42), alias.Value);
            Assert.Equal(elapsed.Value, back.Value);
        }

        [Fact]
        public void ShortPercentageComputes()
        {
            // Construction from a float scales by 100, so 0.5 becomes Value 50, and Quotient
            // divides back to 0.5. Products of two percentages are rescaled: 50 * 50 gives 25, not
            // 2500. Multiplying by a float yields a plain float: 10 * 0.5 = 5.
            var half = new ShortPercentage(0.5f);
            Assert.Equal(50, half.Value);
            Assert.Equal(0.5f, half.Quotient);
            Assert.Equal(new ShortPercentage(-50), -half);
            Assert.Equal(ShortPercentage.Unit, half + half);
            Assert.Equal(ShortPercentage.Zero, half - half);
            Assert.Equal(new ShortPercentage(150), 3 * half);
            Assert.Equal(new ShortPercentage(100), half * 2);
            Assert.Equal(new ShortPercentage(25), half * half);
            Assert.Equal(5f, 10f * half);
            Assert.Equal(5f, half * 10f);
        }

        [Fact]
        public void ShortPercentageOverflowsItsCheckedConversion()
        {
            // 400 scales to 40000, which the checked conversion rejects with OverflowException
            // instead of wrapping.
            Assert.Throws<OverflowException>(() => new ShortPercentage(400f));
        }

        [Fact]
        public void RecordsAreReadAndWrittenThroughTheRegistry()
        {
            // Fields come back in declared order: a, r, g, b. Set takes boxed values by index and
            // SetNumber takes numbers, so index 0 sets a to 7 and index 2 sets g to 9.
            var colorInfo = TypeRepository.Get(typeof(Color));
            Assert.Equal(new[] { "a", "r", "g", "b" }, colorInfo.Fields.Select(x => x.Name));
            Assert.All(colorInfo.Fields, x => Assert.True(x.IsNumber));
            var color = colorInfo.CreateInstance();
            ((IRecordAccessor)color).Set(0, (byte?)7);
            ((IRecordNumberAccessor)color).SetNumber(2, 9);
            Assert.Equal(new Color(7, 0, 9), color);
            Assert.Equal(9, (int)((IRecordNumberAccessor)color).GetNumber(2));

            // Field 0 is the id and field 1 the value. A number set through SetNumber reads back
            // through Get as a typed Id<Color>.
            var idValue = TypeRepository.Get(typeof(IdValue<Color>)).CreateInstance();
            ((IRecordNumberAccessor)idValue).SetNumber(0, 3);
            ((IRecordAccessor)idValue).Set(1, 30);
            Assert.Equal(new Id<Color>(3), ((IRecordAccessor)idValue).Get(0));
            Assert.Equal(30, (int)((IRecordNumberAccessor)idValue).GetNumber(1));

            // Type and MessageCode count as numbers but Message does not. GetNumber on an unset
            // MessageCode returns null instead of 0.
            var errorInfo = TypeRepository.Get(typeof(ApplicationError));
            Assert.Equal(new[] { true, false, true }, errorInfo.Fields.Select(x => x.IsNumber));
            var error = (ApplicationError)errorInfo.CreateInstance();
            ((IRecordNumberAccessor)error).SetNumber(0, (int)ApplicationErrorType.Quit);
            ((IRecordAccessor)error).Set(1, "bye");
            Assert.Equal((ApplicationErrorType.Quit, "bye"), (error.Type, error.Message));
            Assert.Null((int?)((IRecordNumberAccessor)error).GetNumber(2));

            // content_length is the only numeric field, at index 3. A number set there reads back
            // through the object accessor as 512.
            var linkInfo = TypeRepository.Get(typeof(ResourceLink));
            Assert.Equal("content_length", linkInfo.Fields.Single(x => x.IsNumber).Name);
            var link = (ResourceLink)linkInfo.CreateInstance();
            ((IRecordNumberAccessor)link).SetNumber(3, 512);
            Assert.Equal(512, ((IRecordAccessor)link).Get(3));
        }

        [Fact]
        public void TypeThatRegistersNothingHasNoInfo()
        {
            // Get returns null, not an exception, for a type with no registration.
            Assert.Null(TypeRepository.Get(typeof(ShortPercentage)));
        }

        [Fact]
        public void ContentTypeFollowsTheFileExtension()
        {
            // Only known extensions get a type: .png maps to image/png and .usm to
            // application/octet-stream. An unknown extension such as .txt leaves ContentType null.
            Assert.Equal("image/png", new ResourceLink(url: "a/b.png").ContentType);
            Assert.Equal("application/octet-stream", new ResourceLink(url: "movie.usm").ContentType);
            Assert.Null(new ResourceLink(url: "notes.txt").ContentType);
        }

        [Fact]
        public void InventoryItemsAreFoundByTheirIds()
        {
            // GetItem takes an Identity, yet both Id and Id64 arguments compile, so each converts
            // implicitly to Identity. A null nullable id converts to Identity 0.
            var inventory = new Inventory { Items = new[] { new IdValue<Color>(1, 10), new IdValue<Color>(2, 20) } };
            Assert.Equal(20, inventory.GetItem(new Id<IdValue<Color>>(2)).Value);
            Assert.Equal(10, inventory.GetItem(new Id64<IdValue<Color>>(1)).Value);
            Assert.Equal(5, ((Id<Color>?)new Id<Color>(5)).ToIdentity().Value);
            Assert.Equal(0, ((Id64<Color>?)null).ToIdentity().Value);
        }

        [Fact]
        public void TheRestOfTheCommonTypes()
        {
            // The flag tests work on nullable SpriteEffects, and null answers false.
            Assert.True(((SpriteEffects?)SpriteEffects.FlipVertically).IsFlipVertically());
            Assert.False(((SpriteEffects?)SpriteEffects.FlipVertically).IsFlipHorizontally());
            Assert.False(((SpriteEffects?)null).IsFlipHorizontally());
            Assert.Equal(DayOfWeek.Saturday, DayOfWeekAlias.Saturday.AsStandard());

            // Dictionaries keyed with these comparers find entries by a new id instance with the
            // same number.
            var byId = new Dictionary<Id<Color>, string>(new IdEqualityComparer<Color>()) { [new Id<Color>(1)] = "one" };
            var byId64 = new Dictionary<Id64<Color>, string>(new Id64EqualityComparer<Color>()) { [new Id64<Color>(1)] = "one" };
            Assert.Equal("one", byId[new Id<Color>(1)]);
            Assert.Equal("one", byId64[new Id64<Color>(1)]);

            // Converting in either direction keeps element order and values: ids 4 and 5 become
            // ints 4 and 5 and back.
            var ids = new[] { new Id<Color>(4), new Id<Color>(5) };
            Assert.Equal(new[] { 4, 5 }, ids.UnsafeToIntArray());
            Assert.Equal(ids, new[] { 4, 5 }.UnsafeToIdArray<Color>());
        }
    }
}
