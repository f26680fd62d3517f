using System;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.CommonTypes.Perf;
using GeneratedCommon.Perf.Serialization;
using Xunit;

namespace GeneratedCommon.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void AliasesRoundTripThroughOneFormatterAndParser()
        {
            var f = default(Formatter);
            var color = new Color(null, 1, 2, 3);
            var ids = new[] { new Id<Color>(7), new Id<Color>(-8) };
            ByteAngle? angle = null;
            var numbers = new Array<int>(new[] { 1, 2, 3 });
            f.Write(ref color);
            f.Write(ref ids);
            f.Write(ref angle);
            f.Write(ref numbers);

            var p = new Parser(f.ToArray());
            var color2 = default(Color);
            Id<Color>[] ids2 = null;
            ByteAngle? angle2 = new ByteAngle(9);
            var numbers2 = default(Array<int>);
            Assert.True(p.Read(ref color2) && p.Read(ref ids2) && p.Read(ref angle2) && p.Read(ref numbers2));
            Assert.Equal(color, color2);
            Assert.Equal(ids, ids2);
            Assert.Null(angle2);
            Assert.Equal(numbers.Value, numbers2.Value);
        }
    }
}
