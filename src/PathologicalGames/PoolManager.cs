/*
 * Exposes one static, never-reassigned SpawnPoolsDict shared by all callers.
 */
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }
}
