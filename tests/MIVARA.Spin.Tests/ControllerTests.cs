/*
 * Exercises Controller's numbering, flaw counting, manual mode, zeroing and CSV saving against the
 * shared Controller and Cache instances. Because their state persists between tests, the
 * constructor restores automatic mode, detaches both hooks and zeroes the totals first.
 */
using System;
using System.IO;
using System.Linq;
using MIVARA.Spin.Commands;
using MIVARA.Spin.Running;
using MIVARA.Spin.ViewModle.Flaw;
using Xunit;

namespace MIVARA.Spin.Tests
{
    /// <summary>
    /// Controller and Cache are process-wide singletons, so every test touching them stays in this one class.
    /// </summary>
    public class ControllerTests
    {
        private readonly Controller controller = Controller.GetInstance();
        private readonly Cache cache = Cache.GetInstance();

        /// <summary>
        /// xUnit builds a new class instance for each test, so this reset runs before every test.
        /// </summary>
        public ControllerTests()
        {
            cache.AutoFlaw = true;
            controller.EventFlawAdded = null;
            controller.EventZero = null;
            controller.Zero();
        }

        [Fact]
        public void NextSnNo_AddsOneToTheLastThreeDigits()
        {
            controller.ChangeSnNo("927A-19-009");
            controller.NextSnNo();
            // 009 plus one is 10, padded to 010.
            Assert.Equal("927A-19-010", controller.SnNo);
        }

        [Fact]
        public void NextSnNo_WithoutThreeTrailingDigits_KeepsTheNumber()
        {
            controller.ChangeSnNo("AB-12A");
            controller.NextSnNo();
            // The tail "12A" fails the digits-only parse, so the number stays as set.
            Assert.Equal("AB-12A", controller.SnNo);
        }

        [Fact]
        public void AddFlaw_InAutoMode_CountsScoresAndHandsItOn()
        {
            MFlawInfo handed = null;
            controller.EventFlawAdded = flaw => handed = flaw;
            MFlawInfo first = new MFlawInfo { FlawName = "破洞", Score = 3 };

            controller.AddFlaw(first);
            controller.AddFlaw(new MFlawInfo { FlawName = "油污", Score = 1 });

            Assert.Equal(2, controller.FlawCount);
            // Scores sum the two flaws: 3 + 1 = 4.
            Assert.Equal(4, controller.Scores);
            // The hook holds the last flaw passed, showing it ran for the second call.
            Assert.Equal("油污", handed.FlawName);
        }

        [Fact]
        public void AddFlaw_InManualMode_RecordsNothing()
        {
            bool handed = false;
            controller.EventFlawAdded = flaw => handed = true;
            cache.AutoFlaw = false;

            controller.AddFlaw(new MFlawInfo { Score = 2 });

            Assert.Equal(0, controller.FlawCount);
            Assert.Equal(0, controller.Scores);
            Assert.False(handed);
        }

        [Fact]
        public void Zero_ResetsCountsAndMetersAndCallsItsHook()
        {
            bool zeroed = false;
            controller.EventZero = () => zeroed = true;
            controller.AddFlaw(new MFlawInfo { Score = 2 });
            cache.CMeter = 12.5;

            controller.Zero();

            Assert.Equal(0, controller.FlawCount);
            Assert.Equal(0, controller.Scores);
            // Zero also clears the shared meter count set to 12.5 above.
            Assert.Equal(0, cache.CMeter);
            Assert.True(zeroed);
        }

        [Fact]
        public void SaveGoods_AppendsTheRollRecordWithItsClothKind()
        {
            controller.ChangeSnNo("AB-123");
            controller.ChangedClothKind(2);
            controller.AddFlaw(new MFlawInfo { Score = 3 });
            cache.CMeter = 10.5;
            cache.ClothWidth = 2.2;

            controller.SaveGoods();

            string last = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Goods.csv")).Last();
            // Skip(1) drops the timestamp; the rest are number, kind, meters, width, count 1 (the
            // constructor zeroed it) and score 3.
            Assert.Equal(new[] { "AB-123", "2", "10.5", "2.2", "1", "3" }, last.Split(',').Skip(1));
        }
    }
}
