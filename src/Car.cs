using UnityEngine;

/// <summary>
/// The player's car; each map puts its own cube map on the body's material as its reflection.
/// </summary>
public class Car : MonoBehaviour
{
	public Material body;
	public Cubemap cubeMapParis;
	public Cubemap cubeMapPeriphSud;
	public Cubemap cubeMapPeriphNord;
	public Cubemap cubeMapForet;
	public Cubemap cubeMapTunnel;

	public void changeCubeMapParis()
	{
		body.SetTexture("_Cube", cubeMapParis);
	}

	public void changeCubeMapPeriphSud()
	{
		body.SetTexture("_Cube", cubeMapPeriphSud);
	}

	public void changeCubeMapPeriphNord()
	{
		body.SetTexture("_Cube", cubeMapPeriphNord);
	}

	public void changeCubeMapForet()
	{
		body.SetTexture("_Cube", cubeMapForet);
	}

	public void changeCubeMapTunnel()
	{
		body.SetTexture("_Cube", cubeMapTunnel);
	}
}
