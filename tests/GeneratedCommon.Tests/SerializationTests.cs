/*
 * Round-trips values through a Formatter and back through a Parser built from Formatter.ToArray.
 * The values are aliases, maps, arrays, generated classes, enums, shapes, times and text. Several
 * values share one stream, so each test reads them in the order they were written. A read that
 * fails must leave its target unchanged and consume nothing. Indexes select a single map entry or
 * array element to write and read while the rest of the target is kept. Null round-trips into
 * every target that can hold it, overwriting any value already there.
 */
using System;
using GeneratedCommon.Api;
using GeneratedCommon.Api.Perf;
using GeneratedCommon.Collections;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.CommonTypes.Perf;
using GeneratedCommon.CommonTypes.Resources;
using GeneratedCommon.CommonTypes.Resources.Perf;
using GeneratedCommon.CommonTypes.Shapes;
using GeneratedCommon.CommonTypes.Shapes.Perf;
using GeneratedCommon.Drama;
using GeneratedCommon.Drama.Perf;
using GeneratedCommon.Perf.Serialization;
using WelneLio.Inventories;
using WelneLio.Inventories.Perf;
using Xunit;

namespace GeneratedCommon.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void AliasesRoundTripThroughOneFormatterAndParser()
        {
            // A default Formatter is ready to use; all writes below append to the same stream.
            var f = default(Formatter);
            var color = new Color(null, 1, 2, 3);
            var ids = new[] { new Id<Color>(7), new Id<Color>(-8) };
            // A null nullable is written, and reading it replaces the preset ByteAngle(9) with
            // null.
            ByteAngle? angle = null;
            var numbers = new Array<int>(new[] { 1, 2, 3 });
            var percentages = new ShortPercentage?[] { new ShortPercentage(-5), null };
            var id64 = new Id64<Color>(long.MaxValue);
            var elapsed = new ElapsedTimeAlias(TimeSpan.FromTicks(123456789));
            var millisecond = new Millisecond(1500);
            var day = DayOfWeekAlias.Friday;
            var idValue = new IdValue<Color>(4, 40);
            f.Write(ref color);
            f.Write(ref ids);
            f.Write(ref angle);
            f.Write(ref numbers);
            f.Write(ref percentages);
            f.Write(ref id64);
            f.Write(ref elapsed);
            f.Write(ref millisecond);
            f.Write(ref day);
            f.Write(ref idValue);

            var p = new Parser(f.ToArray());
            var color2 = default(Color);
            Id<Color>[] ids2 = null;
            ByteAngle? angle2 = new ByteAngle(9);
            var numbers2 = default(Array<int>);
            ShortPercentage?[] percentages2 = null;
            var id64b = default(Id64<Color>);
            var elapsed2 = default(ElapsedTimeAlias);
            var millisecond2 = default(Millisecond);
            var day2 = default(DayOfWeekAlias);
            var idValue2 = default(IdValue<Color>);
            // The reads are chained with &&, so the first failure skips the rest and the assertion
            // alone reports it.
            Assert.True(p.Read(ref color2) && p.Read(ref ids2) && p.Read(ref angle2) && p.Read(ref numbers2) && p.Read(ref percentages2));
            Assert.True(p.Read(ref id64b) && p.Read(ref elapsed2) && p.Read(ref millisecond2) && p.Read(ref day2) && p.Read(ref idValue2));
            Assert.Equal(color, color2);
            Assert.Equal(ids, ids2);
            Assert.Null(angle2);
            Assert.Equal(numbers.Value, numbers2.Value);
            Assert.Equal(percentages, percentages2);
            Assert.Equal(id64, id64b);
            Assert.Equal(elapsed, elapsed2);
            Assert.Equal(1500, millisecond2.Value);
            Assert.Equal(day, day2);
            Assert.Equal(idValue, idValue2);
        }

        [Fact]
        public void MapShapesAndWriteMapReadEachOther()
        {
            var map = new Map<int, Color> { [1] = new Color(r: 10), [2] = new Color(a: 5) };
            var f = default(Formatter);
            f.Write(ref map);
            // The same map is written twice, by the generic Write and by WriteMap. The reads swap
            // the two methods, so each must accept the other's output.
            MapSerializeExetnsions.WriteMap<Color, Color.Shapes>(ref f, ref map);

            var p = new Parser(f.ToArray());
            Map<int, Color> byWriteMap = null, byShapes = null;
            Assert.True(MapSerializeExetnsions.ReadMap<Color, Color.Shapes>(ref p, ref byWriteMap));
            Assert.True(p.Read(ref byShapes));
            Assert.Equal(map, byWriteMap);
            Assert.Equal(map, byShapes);

            // Writes 2, then key 1 and its value, and nothing more. ReadMap returns false on this
            // stream and leaves the target null instead of partly filled.
            var cut = default(Formatter);
            cut.Write(2);
            cut.Write(1);
            cut.Write(ref map.GetOrAddValueRef(1));
            p = new Parser(cut.ToArray());
            Assert.False(MapSerializeExetnsions.ReadMap<Color, Color.Shapes>(ref p, ref byWriteMap));
            Assert.Null(byWriteMap);
        }

        [Fact]
        public void MapEntrySelectedByIndexesIsWrittenAndReadAlone()
        {
            var map = new Map<int, Color> { [3] = new Color(r: 1), [4] = new Color(g: 2) };
            var f = default(Formatter);
            // Indexes(3) writes only the entry with key 3. Reading with the same indexes adds that
            // entry and keeps key 5 already in the target.
            MapSerializeExetnsions.WriteMap<Color, Color.Shapes>(ref f, ref map, new Indexes(3));

            var target = new Map<int, Color> { [5] = new Color(b: 9) };
            var p = new Parser(f.ToArray());
            Assert.True(MapSerializeExetnsions.ReadMap<Color, Color.Shapes>(ref p, ref target, new Indexes(3)));
            Assert.Equal(new Map<int, Color> { [3] = new Color(r: 1), [5] = new Color(b: 9) }, target);
        }

        [Fact]
        public void ArrayElementSelectedByIndexesIsWrittenAndReadAlone()
        {
            var source = new[] { new Color(r: 1), new Color(r: 2) };
            var nested = new[] { new Array<int>(new[] { 1, 2 }), new Array<int>(new[] { 3, 4, 5 }) };
            var f = default(Formatter);
            // Indexes(1) writes element 1 alone, and Indexes(1, 2) writes element 2 of inner array
            // 1. Reads replace only those slots, so the inner array becomes 0, 0, 5.
            f.Write(ref source, new Indexes(1));
            f.Write(ref nested, new Indexes(1, 2));

            var target = new[] { new Color(g: 3), new Color(g: 4) };
            var nestedTarget = new[] { new Array<int>(new[] { 0, 0 }), new Array<int>(new[] { 0, 0, 0 }) };
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref target, new Indexes(1)) && p.Read(ref nestedTarget, new Indexes(1, 2)));
            // Element 1 is replaced whole: its preset g of 4 is gone, not merged with r = 2.
            Assert.Equal(new[] { new Color(g: 3), new Color(r: 2) }, target);
            Assert.Equal(new[] { 0, 0 }, nestedTarget[0].Value);
            Assert.Equal(new[] { 0, 0, 5 }, nestedTarget[1].Value);
        }

        [Fact]
        public void GeneratedClassesRoundTripAndNullStaysNull()
        {
            var error = new ApplicationError(ApplicationErrorType.Update, "update", 2);
            // The container's link array holds a null entry, which has to come back as null. The
            // reference written after it is null too.
            var container = new ResourceContainer(DateTimeOffset.UnixEpoch, "root/", new[] { new ResourceLink("v1", "h", "a.png", 10), null });
            ResourceContainer none = null;
            var f = default(Formatter);
            f.Write(ref error);
            f.Write(ref container);
            f.Write(ref none);

            ApplicationError error2 = null;
            // none2 starts as a real instance. Reading the written null must replace it with null.
            ResourceContainer container2 = null, none2 = new ResourceContainer();
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref error2) && p.Read(ref container2) && p.Read(ref none2));
            Assert.Equal((ApplicationErrorType.Update, "update", (int?)2), (error2.Type, error2.Message, error2.MessageCode));
            Assert.Equal((container.UpdateTime, "root/"), (container2.UpdateTime, container2.RootUrl));
            Assert.Equal(("v1", "h", "a.png", 10), (container2.ResourceLinks[0].Version, container2.ResourceLinks[0].Hash, container2.ResourceLinks[0].Url, container2.ResourceLinks[0].ContentLength));
            Assert.Null(container2.ResourceLinks[1]);
            Assert.Null(none2);
        }

        [Fact]
        public void ReadClassReusesAnInstanceOfTheSameDiscriminator()
        {
            var link = new ResourceLink(url: "b.gif");
            var f = default(Formatter);
            f.Write(ref link);

            // The existing link is reused, not reallocated, and every field is overwritten. Its
            // old Version comes back null because the written link had none.
            var existing = new ResourceLink(version: "old");
            var target = existing;
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref target));
            Assert.Same(existing, target);
            Assert.Equal("b.gif", target.Url);
            Assert.Null(target.Version);
        }

        [Fact]
        public void EnumsRoundTripWithTheirPseMethods()
        {
            // Covers nullable enums in arrays, a combined flags value and a plain enum array, each
            // compared after the round trip.
            var types = new ApplicationErrorType?[] { ApplicationErrorType.Quit, null };
            var code = ApplicationErrorMessageCode.UpdateRequired;
            SpriteEffects? effects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
            var alignments = new[] { PortraitAlignment.Center, PortraitAlignment.Left };
            var actions = new InventoryItemChangedAction?[] { null, InventoryItemChangedAction.Remove };
            var f = default(Formatter);
            f.Write(ref types);
            f.Write(ref code);
            f.Write(ref effects);
            f.Write(ref alignments);
            f.Write(ref actions);

            ApplicationErrorType?[] types2 = null;
            var code2 = default(ApplicationErrorMessageCode);
            SpriteEffects? effects2 = null;
            PortraitAlignment[] alignments2 = null;
            InventoryItemChangedAction?[] actions2 = null;
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref types2) && p.Read(ref code2) && p.Read(ref effects2) && p.Read(ref alignments2) && p.Read(ref actions2));
            Assert.Equal(types, types2);
            Assert.Equal(code, code2);
            Assert.Equal(effects, effects2);
            Assert.Equal(alignments, alignments2);
            Assert.Equal(actions, actions2);
        }

        [Fact]
        public void ShapesRoundTrip()
        {
            var circle = new Circle(new Point(1.5f, -2f), 3f);
            var rectangles = new Rectangle?[] { new Rectangle(1, 2, 3, 4), null };
            var f = default(Formatter);
            f.Write(ref circle);
            f.Write(ref rectangles);

            var circle2 = default(Circle);
            Rectangle?[] rectangles2 = null;
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref circle2) && p.Read(ref rectangles2));
            Assert.Equal(circle, circle2);
            Assert.Equal(rectangles, rectangles2);
        }

        [Fact]
        public void ReadAtTheEndOrOfAnotherKindFailsAndConsumesNothing()
        {
            // Reading an int where a string was written fails and leaves 5 in place. The string is
            // then still readable, so the failed read consumed nothing.
            var text = "text";
            var f = default(Formatter);
            f.Write(ref text);

            var p = new Parser(f.ToArray());
            int number = 5;
            Assert.False(p.Read(ref number));
            Assert.Equal(5, number);
            string text2 = null;
            Assert.True(p.Read(ref text2));
            Assert.Equal(text, text2);
            // At the end of the stream reads fail and keep their targets' values, the struct Color
            // included.
            Assert.False(p.Read(ref text2));
            Assert.Equal(text, text2);
            var color = new Color(r: 1);
            Assert.False(p.Read(ref color));
            Assert.Equal(new Color(r: 1), color);
        }

        [Fact]
        public void NullIsReadIntoEveryTargetThatCanHoldOne()
        {
            // Five nulls are written, one for each of the differently typed targets read below.
            var f = default(Formatter);
            for (int j = 0; j < 5; j++)
                f.WriteNull();

            var text = "text";
            var array = new[] { 1 };
            var link = new ResourceLink();
            var map = new Map<int, int>();
            int? number = 1;
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref text) && p.Read(ref array) && p.Read(ref link) && p.Read(ref map) && p.Read(ref number));
            Assert.Null(text);
            Assert.Null(array);
            Assert.Null(link);
            Assert.Null(map);
            Assert.Null(number);
        }

        [Fact]
        public void TimesAndTextKeepEveryPart()
        {
            // The half-hour negative offset and the extra 7 ticks check that neither offset nor
            // sub-second precision is rounded away. The text mixes non-ASCII letters, a dash and a
            // character outside the Basic Multilingual Plane.
            var time = new DateTimeOffset(2026, 12, 10, 19, 30, 15, TimeSpan.FromHours(-9.5)).AddTicks(7);
            var span = TimeSpan.FromTicks(-1234567);
            var text = "ゲーム – ü 🎮";
            var f = default(Formatter);
            f.Write(ref time);
            f.Write(ref span);
            f.Write(ref text);

            var time2 = default(DateTimeOffset);
            var span2 = default(TimeSpan);
            string text2 = null;
            var p = new Parser(f.ToArray());
            Assert.True(p.Read(ref time2) && p.Read(ref span2) && p.Read(ref text2));
            Assert.Equal(time.Ticks, time2.Ticks);
            Assert.Equal(time.Offset, time2.Offset);
            Assert.Equal(span, span2);
            Assert.Equal(text, text2);
        }
    }
}
