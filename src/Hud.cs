using UnityEngine;

/// <summary>
/// Mesh sizes for the volume bars. The meshes are quads whose vertices and UVs run bottom-left,
/// bottom-right, top-left, top-right.
/// </summary>
public static class Hud
{
	public static Vector2 GetMeshWidth(Transform t)
	{
		Vector3[] vertices = t.GetComponent<MeshFilter>().mesh.vertices;
		return new Vector2(vertices[1].x - vertices[0].x, vertices[2].y - vertices[0].y);
	}
	
	public static float GetUVWidth(Transform t)
	{
		Vector2[] uv = t.GetComponent<MeshFilter>().mesh.uv;
		return uv[1].x - uv[0].x;
	}
	
	/// <summary>
	/// Moves the meter's right edge so that it fills ratio of the full width from its left edge, and
	/// cuts its UVs to the same part, so the texture isn't stretched.
	/// </summary>
	public static void SetToRatio(Transform meter, float ratio, Vector2 size, float uvWidth)
	{
		Mesh mesh = meter.GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Vector2[] uv = mesh.uv;
		
		for (int i = 1; i < vertices.Length; i += 2)
		{
			vertices[i].x = vertices[i - 1].x + ratio * size.x;
			uv[i].x = uv[i - 1].x + ratio * uvWidth;
		}
		
		mesh.vertices = vertices;
		mesh.uv = uv;
	}
}
