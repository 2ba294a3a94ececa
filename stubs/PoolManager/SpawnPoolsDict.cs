// Stand-in for PathologicalGames PoolManager: SpawnPoolsDict, the spawn pools by name (nothing in src uses a pool).
using System.Collections.Generic;

namespace PathologicalGames
{
    public class SpawnPoolsDict : Dictionary<string, object>
    {
    }
}
