using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// State shared across scene loads; GameLogic.Start resets the battle's part of it each time the
    /// battle loads, and UI_Button_Actions.Home_OnClick lets player one choose first again.
    /// </summary>
    public static class GlobalData
    {
        public static int currentPlayer;

        public static int activePlanetIndex;
        public static List<Sprite> planets;
        public static List<Sprite> destroyedPlanets;

        public static int activeItemIndex1;
        /// <summary>
        /// Starts at 1 so the two item slots show different sprites by default.
        /// </summary>
        public static int activeItemIndex2 = 1;
        public static List<Sprite> items;

        public static int playerOnePlanetIndex;
        public static int playerTwoPlanetIndex;

        public static int playerOneItemOneIndex;
        public static int playerOneItemTwoIndex;

        public static int playerTwoItemOneIndex;
        public static int playerTwoItemTwoIndex;

        public static DateTime? playerOneClickTime;
        public static DateTime? playerTwoClickTime;

        /// <summary>
        /// Click handlers ignore taps until this is true.
        /// </summary>
        public static bool afterSmash;
        public static bool shouldExplode;
        public static DateTime? timeExploded;
        public static bool explosionComplete;

        /// <summary>
        /// 0 means player one, 1 means player two.
        /// </summary>
        public static int winningPlayer;

        public static bool finished;
    }
}
