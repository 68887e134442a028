/*
 * Holds one shared, static history buffer of SuguPuuDataSet, null until assigned.
 */
namespace Sugupuu
{
    public static class Globals
    {
        public static HistoryBuffer<SuguPuuDataSet> history = null;
    }
}
