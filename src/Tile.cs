/*
 * Chooses which variant of a tile is shown. The tile at x 4, z 4 always shows variant 0. Any other
 * tile has a 10 percent chance of showing a random other variant; otherwise it shows variant 0,
 * which is tagged Asphalt when x and z are both away from 0 and 8.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{

    public int x;
    public int z;

    public GameObject[] tiles;

	// Use this for initialization
	void Start ()
    {
    }
	
    public void SetTile()
    {
        foreach(GameObject g in tiles)
        {
            g.SetActive(false);
        }
        if (x == 4 && z == 4)
        {
            tiles[0].SetActive(true);
        }
        else
        {
            if (Random.Range(0f, 1f) < 0.1f)
            {
                // The integer Random.Range excludes its maximum, so this picks from 1 to
                // tiles.Length-1.
                tiles[Random.Range(1, tiles.Length)].SetActive(true);
            }
            else
            {
                tiles[0].SetActive(true);
                if (x != 0 && z != 0 && x != 8 && z != 8)
                {
                    tiles[0].gameObject.tag = "Asphalt";
                }
            }
        }
    }
}
