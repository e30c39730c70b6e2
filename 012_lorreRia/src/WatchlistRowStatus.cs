/*
 * Enumerates watchlist row states, each pinned to an explicit integer from zero to three.
 */
namespace lorreRia
{
    public enum WatchlistRowStatus
    {
        NOT_STARTED = 0,
        DOWNLOADING = 1,
        OK = 2,
        ERROR = 3
    }
}
