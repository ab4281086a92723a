/*
 * Two static integer tables for sorting: a 14-entry list and four {7, 1} rows.
 */
using UnityEngine;


namespace nsCommon {
    internal static class DeckSortData {

        public static int[] m_ArmSortTbl = new int[]{ 11, 1, 2, 3, 4, 5, 6, 7, 8, 10, 9, 13, 12, 14 };

        public static int[,] m_TutoSortTbl = new int[,]{ { 7, 1 }, { 7, 1 }, { 7, 1 }, { 7, 1 } };
    }
}
