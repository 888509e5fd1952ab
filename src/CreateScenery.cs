/*
 * Builds a 9 by 9 grid of tile copies under this object at start, naming each one asphalt and
 * giving it its grid column and row before SetTile runs.
 */
using UnityEngine;

public class CreateScenery : MonoBehaviour
{

    public GameObject tile;

    private Vector3 pos = Vector3.zero;


    // Use this for initialization
    void Start()
    {
        int ix = -7;
        int iz = -9;

        for (int z = 0; z < 9; z++)
        {
            for (int x = 0; x < 9; x++)
            {
                // Tiles are 2 units apart in local space, so x runs from -7 to 9 and z from -9 to
                // 7.
                pos.Set(ix + x * 2, 0, iz + z * 2);

                GameObject go = (GameObject)Instantiate(tile, Vector3.zero, Quaternion.Euler(0, 0, 0));
                go.transform.SetParent(gameObject.transform);
                go.transform.localPosition = pos;
                go.transform.localRotation = Quaternion.Euler(0, 0, 0);
                go.transform.name = "asphalt";
                // The tile prefab must carry a Tile component, which is read without a check.
                go.GetComponent<Tile>().x = x;
                go.GetComponent<Tile>().z = z;
                go.GetComponent<Tile>().SetTile();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
