using UnityEngine;

[System.Serializable]
public class ScrollTexture : MonoBehaviour
{
	public GameObject enemySpawnerTarget;
	private EnemySpawner enemySpawner;
	public Material navicellaRed;
    public Material navicellaYellow;
    public Material navicellaGreen;
    public Material navicellaBlue;

	public virtual void Start()
	{
		enemySpawner = (EnemySpawner) enemySpawnerTarget.GetComponent(typeof(EnemySpawner));
	}

	public virtual void Update()
	{
		// Adds 0.5 to the vertical offset every frame, so scroll speed depends on frame rate. The
		// shared material is scrolled, so no copy is made that the swap below would discard.
		renderer.sharedMaterial.mainTextureOffset =
			new Vector2(renderer.sharedMaterial.mainTextureOffset.x, renderer.sharedMaterial.mainTextureOffset.y + 0.5f);
		// The material is swapped each frame to follow the spawner's colour; a colour outside 0..3
		// sets it to null.
		renderer.material = GetMaterial(enemySpawner.color);
	}

    /// <summary>
    /// Colour 0..3 maps to red, yellow, green, blue; anything else returns null.
    /// </summary>
    public virtual Material GetMaterial(object c)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 0))
        {
            return navicellaRed;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 1))
        {
            return navicellaYellow;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 2))
        {
            return navicellaGreen;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 3))
        {
            return navicellaBlue;
        }
        return null;
    }
}
