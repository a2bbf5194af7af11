/*
 * Keeps a 3x3 grid of terrain tiles around flyObject so the ground never runs out. Start fills the
 * grid from the nine inspector tiles, with the center at [1,1]. Update waits until the flyer
 * leaves the remembered tile, finds the tile it is now in, and asks updateTerrains to shift one
 * row by 12000 units along x (first index) or one column along z (second index). oldI and oldJ
 * hold the current tile and are the only state carried between frames.
 */
using UnityEngine;

public class InfiniteDesert : MonoBehaviour {

	public GameObject flyObject;
	public Terrain[] tmp;
	private Terrain[,] terrains = new Terrain[3,3];
	private int oldI, oldJ;

	void Start () {
        oldI = oldJ = 1;
        for (int i = 0; i < 9; i++)
        {
            // tmp must hold at least nine tiles, read row by row, so tmp[4] becomes the center
            // tile [1,1] that oldI and oldJ start on.
            terrains[i / 3, i % 3] = tmp[i];
        }
    }
	
	void Update () {
        Vector3 pos = flyObject.transform.position;
        // Edges count as outside, so the search runs only once the flyer is on or past an edge of
        // the current tile. If it sits exactly on an edge, no tile's strict check below matches,
        // and nothing changes until it moves on.
        if (pos.x <= terrains[oldI, oldJ].transform.position.x || pos.x >= terrains[oldI, oldJ].transform.position.x + terrains[oldI, oldJ].terrainData.size.x || pos.z <= terrains[oldI, oldJ].transform.position.z || pos.z >= terrains[oldI, oldJ].transform.position.z + terrains[oldI, oldJ].terrainData.size.z)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (pos.x > terrains[i, j].transform.position.x)
                    {
                        if (pos.x < terrains[i, j].transform.position.x + terrains[i, j].terrainData.size.x)
                        {
                            if (pos.z > terrains[i, j].transform.position.z)
                            {
                                if (pos.z < terrains[i, j].transform.position.z + terrains[i, j].terrainData.size.z)
                                {
                                    // The modular difference gives the step: 1 means +1 and 2
                                    // means -1, with wraparound. Example: oldI=1 and i=2 gives 1,
                                    // so row (2+1)%3=0 moves +12000 in x; oldI=0 and i=2 gives 2,
                                    // so row (2+2)%3=1 moves -12000. Either way, the row moved is
                                    // the one that is neither the old row nor the new one.
                                    if (((i-oldI)+3)%3 == 1)
                                        updateTerrains(3, (i + 1) % 3);
                                    if (((i - oldI) + 3) % 3 == 2)
                                        updateTerrains(1, (i + 2) % 3);
                                    if (((j - oldJ) + 3) % 3 == 1)
                                        updateTerrains(2, (j + 1) % 3);
                                    if (((j - oldJ) + 3) % 3 == 2)
                                        updateTerrains(4, (j + 2) % 3);
                                    // Slots are never renumbered after a shift; tiles keep their
                                    // array slots and only the current slot changes, wrapping
                                    // modulo 3.
                                    oldI = i;
                                    oldJ = j;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Orientations 1 and 3 move row terrains[row, *] by -12000 or +12000 in x, and 2 and 4 move
    /// column terrains[*, row] by +12000 or -12000 in z. The distance is fixed and does not read
    /// terrainData.size, and any other orientation does nothing.
    /// </summary>
    private void updateTerrains(int orientation, int row)
    {
        switch (orientation)
        {
            case 1:
                    for (int i = 0; i < 3; i++)
                    {
                    terrains[row,i].transform.position = new Vector3(terrains[row, i].transform.position.x - 12000, terrains[row, i].transform.position.y, terrains[row, i].transform.position.z);
                }
                    break;
            case 2:
                    for (int i = 0; i < 3; i++)
                    {
                    terrains[i,row].transform.position = new Vector3(terrains[i, row].transform.position.x, terrains[i, row].transform.position.y, terrains[i, row].transform.position.z + 12000);
                }
                    break;
            case 3:
                    for (int i = 0; i < 3; i++)
                    {
                    terrains[row, i].transform.position = new Vector3(terrains[row, i].transform.position.x + 12000, terrains[row, i].transform.position.y, terrains[row, i].transform.position.z);
                }
                    break;
            case 4:
                    for (int i = 0; i < 3; i++)
                    {
                    terrains[i, row].transform.position = new Vector3(terrains[i, row].transform.position.x, terrains[i, row].transform.position.y, terrains[i, row].transform.position.z - 12000);
                }
                    break;
        }
    }
}
