// Stand-in for VacuumShaders' Terrain To Mesh: only its namespace is imported by the game.
namespace VacuumShaders.TerrainToMesh
{
	public static class TerrainToMeshConverter { }
}
