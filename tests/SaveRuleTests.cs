/*
 * Checks the save rules, each case on a fresh Play. GameSave keeps one board per mode.
 * PokesTool.CleanLocaSave empties only the current mode's lines and zeroes its score only on a
 * restart. PokesTool.HuanSuan turns a score into text. The game mode, which Play does not reset,
 * is put back in a finally block.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The rules of the save (GameSave, PokesTool.CleanLocaSave) and of the score text.
/// </summary>
public class SaveRuleTests
{
    [Fact]
    public void Save_KeepsEachModesLines_EmptyLinesInPlace()
    {
        using (Play play = new Play())
        {
            GameSave save = GameSave.Instance();
            Assert.Empty(save.GetSave(GameMode.FiveLine));
            // Empty lines sit between and after filled ones, so the equality checks below also
            // prove their positions come back unchanged.
            List<List<int>> five = new List<List<int>> { new List<int> { 8, 4 }, new List<int>(), new List<int> { 2 }, new List<int>(), new List<int>() };
            List<List<int>> four = new List<List<int>> { new List<int>(), new List<int> { 16, 32, 64 }, new List<int>(), new List<int>() };
            save.SetSave(five, GameMode.FiveLine);
            save.SetSave(four, GameMode.FourLine);
            Assert.Equal(five, save.GetSave(GameMode.FiveLine));
            Assert.Equal(four, save.GetSave(GameMode.FourLine));
        }
    }

    [Theory]
    [InlineData(GameMode.FiveLine, true)]
    [InlineData(GameMode.FourLine, true)]
    [InlineData(GameMode.FiveLine, false)]
    public void CleanLocaSave_ClearsTheModesLines_AndOnlyOnARestartItsScore(GameMode mode, bool restart)
    {
        GameMode was = Table.Instance().NowGameMode;
        using (Play play = new Play())
        {
            try
            {
                GameSave save = GameSave.Instance();
                List<List<int>> lines = new List<List<int>> { new List<int> { 2 }, new List<int> { 4 } };
                save.SetSave(lines, GameMode.FiveLine);
                save.SetSave(lines, GameMode.FourLine);
                // Distinct scores per mode let the asserts tell which of the two CleanLocaSave
                // zeroed.
                save.GetNowSorce_five = 500;
                save.GetNowSorce_four = 700;
                Table.Instance().NowGameMode = mode;
                PokesTool.Is_FirstRunApp = restart;

                PokesTool.CleanLocaSave();

                GameMode other = mode == GameMode.FiveLine ? GameMode.FourLine : GameMode.FiveLine;
                Assert.Empty(save.GetSave(mode));
                Assert.Equal(lines, save.GetSave(other));
                // Example: mode FiveLine with restart false leaves 500, while FiveLine with
                // restart true gives 0; in FourLine mode the five score always stays 500.
                Assert.Equal(restart && mode == GameMode.FiveLine ? 0 : 500, save.GetNowSorce_five);
                Assert.Equal(restart && mode == GameMode.FourLine ? 0 : 700, save.GetNowSorce_four);
            }
            finally
            {
                Table.Instance().NowGameMode = was;
                PokesTool.Is_FirstRunApp = false;
            }
        }
    }

    [Theory]
    [InlineData(999, "999")]
    [InlineData(1000, "1.0K")]
    [InlineData(12345, "12.3K")]
    public void HuanSuan_DigitsUnder1000_ThousandsWithOneDecimalFrom1000(int score, string text)
    {
        // 12345 is 12.345 thousands, shown with one decimal as "12.3K"; 1000 still keeps its
        // decimal as "1.0K".
        Assert.Equal(text, PokesTool.HuanSuan(score));
    }
}
