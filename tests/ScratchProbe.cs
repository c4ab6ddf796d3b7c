using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
public class ScratchProbe
{
    private readonly ITestOutputHelper o; public ScratchProbe(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Probe()
    {
        int throws = 0, trapThrows = 0, held = 0;
        using (Play play = new Play())
        {
            CardManager cm = CardManager.instance;
            cm.EachLineLastCard.AddRange(new[] { 8, 16 });
            for (int k = 0; k < 300; k++)
            {
                cm.PlayerTime = 6.5f * 60;
                try { if (cm.GetAppearNum() == 8) held++; } catch (ArgumentOutOfRangeException) { trapThrows++; }
                o.WriteLine("after trap PlayerTime=" + cm.PlayerTime + " pro=" + string.Join(",", cm.Card_pro));
                try { cm.GetAppearNum(); } catch (ArgumentOutOfRangeException) { throws++; }
            }
        }
        o.WriteLine($"normal-after-trap throws {throws}, trap throws {trapThrows}, held {held}");
    }
}
