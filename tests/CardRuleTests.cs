/*
 * Checks the card rules through one Play session per test: how CardManager holds back a card in
 * trap mode and when that mode opens, which numbers it deals, and how placing, merging, props and
 * full lines behave. Boards are given as a string, with "|" between lines and "," between cards,
 * first card first. Tests that change shared statics or the game mode put them back in finally, so
 * later tests see the defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The rules of dealing (CardManager) and of placing and merging cards.
/// </summary>
public class CardRuleTests
{
    /// <summary>
    /// Seven cards and a trailing comma, so appending one number makes an eight-card line, which
    /// these tests treat as full.
    /// </summary>
    const string Full = "2,4,2,4,2,4,2,";

    /// <summary>
    /// In five rows with last cards 16, 8 and 32, the held-back card is 8, the smallest. With 128
    /// and 256, or with no last card, it is 64. Four rows give 64 whatever the last cards are.
    /// </summary>
    [Theory]
    [InlineData(GameMode.FiveLine, new[] { 16, 8, 32 }, 8)]
    [InlineData(GameMode.FiveLine, new[] { 128, 256 }, 64)]
    [InlineData(GameMode.FiveLine, new int[0], 64)]
    [InlineData(GameMode.FourLine, new[] { 16, 8 }, 64)]
    public void TrapMode_HoldsBackTheSmallestLastCard_AtMost64_OnlyInFiveRows(GameMode mode, int[] lastCards, int held)
    {
        GameMode was = Table.Instance().NowGameMode;
        using (Play play = new Play())
        {
            try
            {
                Table.Instance().NowGameMode = mode;
                CardManager.instance.EachLineLastCard.AddRange(lastCards);
                Assert.Equal(held, CardManager.instance.FiveLineOutCardDeal());
                Assert.Equal(held, CardManager.instance.notoutcard);
            }
            finally { Table.Instance().NowGameMode = was; }
        }
    }

    [Fact]
    public void TrapMode_OpensAfterNormalTime_AndEndsAfterDifficultTime()
    {
        int normal = GameDefind.NormalGameTime, difficult = GameDefind.DifficultGameTime;
        using (Play play = new Play())
        {
            try
            {
                // The game times count minutes and PlayerTime counts seconds. At 359 s trap mode
                // is still closed. At 360 s it opens and holds back 8 from {16, 8}. At 480 s, past
                // 5 + 2 minutes, it closes and PlayerTime goes back to 0.
                GameDefind.NormalGameTime = 5;
                GameDefind.DifficultGameTime = 2;
                CardManager cm = CardManager.instance;
                cm.EachLineLastCard.AddRange(new[] { 16, 8 });
                cm.PlayerTime = 5 * 60 + 59;
                Assert.False(cm.Is_OpenKenRen());
                Assert.Equal(5 * 60 + 59, cm.PlayerTime);
                Assert.Equal(-1, cm.notoutcard);
                cm.PlayerTime = 6 * 60;
                Assert.True(cm.Is_OpenKenRen());
                Assert.Equal(8, cm.notoutcard);
                Assert.Equal(6 * 60, cm.PlayerTime);
                cm.PlayerTime = 8 * 60;
                Assert.False(cm.Is_OpenKenRen());
                Assert.Equal(0, cm.PlayerTime);
            }
            finally { GameDefind.NormalGameTime = normal; GameDefind.DifficultGameTime = difficult; }
        }
    }

    [Fact]
    public void GetAppearNum_DealsEveryPoolNumber_ButInTrapModeNeverTheHeldBackOne_AndSwitchesBack()
    {
        using (Play play = new Play())
        {
            CardManager cm = CardManager.instance;
            HashSet<int> dealt = new HashSet<int>();
            // 200 draws are enough for each pool number from 2 to 64 to turn up.
            for (int i = 0; i < 200; i++) dealt.Add(cm.GetAppearNum());
            Assert.Equal(new[] { 2, 4, 8, 16, 32, 64 }, dealt.OrderBy(n => n));

            cm.EachLineLastCard.AddRange(new[] { 16, 8 });
            dealt.Clear();
            for (int i = 0; i < 200; i++)
            {
                // PlayerTime is set again before each draw, so every draw happens at 6.5 minutes,
                // in trap mode, with 8 held back.
                cm.PlayerTime = 6.5f * 60;
                dealt.Add(cm.GetAppearNum());
            }
            Assert.Equal(new[] { 2, 4, 16, 32, 64 }, dealt.OrderBy(n => n));

            // Back out of trap mode, the odds follow the longer list again.
            dealt.Clear();
            for (int i = 0; i < 200; i++)
            {
                cm.PlayerTime = 0;
                dealt.Add(cm.GetAppearNum());
            }
            Assert.Equal(new[] { 2, 4, 8, 16, 32, 64 }, dealt.OrderBy(n => n));
        }
    }

    [Fact]
    public void CanHePai_EqualCardsOrAWildcardMerge_UnequalPlainCardsDoNot()
    {
        using (Play play = new Play(board: "8,4,2|2|||"))
        {
            play.Do("click UI_Start/TopButton");
            // Child 0 of Cards is not a card. Index 1 is the first card of the board string, so 8,
            // 4 and 2 sit at indexes 1, 2 and 3.
            CardUI eight = Card(play, 0, 1), four = Card(play, 0, 2), two = Card(play, 0, 3);
            Assert.True(two.Can_HePai(Card(play, 1, 1).transform));
            Assert.False(two.Can_HePai(four.transform));
            Assert.False(four.Can_HePai(two.transform));
            // Prop 0 lets the 4 merge with both the unequal 8 and the unequal 2.
            four.card.GetPropNum = 0;
            Assert.True(four.Can_HePai(eight.transform));
            Assert.True(four.Can_HePai(two.transform));
        }
    }

    static CardUI Card(Play play, int line, int index)
    {
        return play.Lines[line].Find("Cards").GetChild(index).GetComponent<CardUI>();
    }

    [Fact]
    public void PropOnAProp_MergesOnce_TheLowerPropDoesItsPart()
    {
        using (Play play = new Play(board: "8||||"))
        {
            play.Do("click UI_Start/TopButton");
            Card(play, 0, 1).card.GetPropNum = 2;
            // The lower 8 carries prop 2 and the moved 8 carries prop 0. The result is a single
            // 16, with no further merge.
            play.Movable.card.Num = 8;
            play.Movable.card.GetPropNum = 0;
            play.DropOn(0);
            Assert.Equal(new[] { 16 }, play.Line(0));
        }
    }

    [Fact]
    public void PropRoll_AtLevel2WithAnUndoLeft_MakesNoProp_AndLaterPropsStillCome()
    {
        using (Play play = new Play(level: 2, board: "2|4|8|16|32"))
        {
            // Makes the prop roll always succeed. While an undo is left, no pool card gets a prop
            // (-1). Once GetCheXiaoNum is 0, the next trash deals prop 2.
            GameDefind.DJApperaPro = 1;
            play.Do("click UI_Start/TopButton");
            play.Trash();
            Assert.All(play.Pool, c => Assert.Equal(-1, c.card.GetPropNum));
            play.Find("Canvas/UI_Game").GetComponent<UI_Game>().GetCheXiaoNum = 0;
            play.Trash();
            Assert.Equal(2, play.Pool[0].card.GetPropNum);
        }
    }

    [Fact]
    public void FullLine_RefusesACardThatDoesNotMergeWithItsLast_TakesOneThatDoes()
    {
        using (Play play = new Play(board: Full + "4||||"))
        {
            play.Do("click UI_Start/TopButton");
            // An 8 cannot merge with the full line's last 4, so the line is unchanged and the same
            // card stays movable. A 4 then merges into 8, which does not merge on with the 2 below
            // it.
            CardUI eight = play.Movable;
            eight.card.Num = 8;
            play.DropOn(0);
            Assert.Equal(new[] { 2, 4, 2, 4, 2, 4, 2, 4 }, play.Line(0));
            Assert.Same(eight, play.Movable);

            play.Movable.card.Num = 4;
            play.DropOn(0);
            Assert.Equal(new[] { 2, 4, 2, 4, 2, 4, 2, 8 }, play.Line(0));
        }
    }

    [Fact]
    public void FullBoard_IsNotGameOver_WhileTheNextCardEqualsSomeLinesLast()
    {
        using (Play play = new Play(board: string.Join("|", Full + "16", Full + "32", Full + "64", Full + "128", Full.Substring(2) + "8")))
        {
            play.Do("click UI_Start/TopButton");
            play.Pool[0].card.Num = 32;
            play.Movable.card.Num = 2;
            play.DropOn(4);
            Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(8, play.Line(i).Count));
            Assert.True(play.Active("Canvas/UI_Game"));
            Assert.False(play.Active("Canvas/UI_End"));
        }
    }
}
