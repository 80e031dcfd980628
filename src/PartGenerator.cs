/*
 * Keeps a 3x3 block of ground tiles around Target's grid cell. Start sums the part weights and
 * fills the block. Updater then checks every quarter second. When Target has changed cell, it
 * shifts the surviving tiles, disposes of the ones left behind and fills empty slots with randomly
 * picked, randomly rotated copies. The tile at grid cell (0,0) is the Parts[0] object itself,
 * which is shown or hidden rather than copied or destroyed.
 */
using UnityEngine;
using System.Collections;

public class PartGenerator : MonoBehaviour 
{
    [System.Serializable]
    public struct Part
    {
        public GameObject Prefab;
        public float Weight;
        public float Radius;
    }

    public Transform Target;
	public Part[] Parts;
	public float CellSize;

    /// <summary>
    /// Sum of all part weights, filled in Start; PickRandomPart draws a number from 0 up to it.
    /// </summary>
    private float totalProb = 0;
    /// <summary>
    /// Target's grid cell at the last build or shift; Updater compares against it to detect
    /// movement.
    /// </summary>
    private int lastX;
    private int lastZ;


	void Start()
	{
        for (int i=0; i<Parts.Length; i++)
        {
            totalProb += Parts[i].Weight;
        }
		
		RebuildGrid();
        StartCoroutine( Updater() );
	}//Start()


	void Update()
	{
         
	}//Update()


    public void RebuildGrid()
    {
        // Casting truncates toward zero, so 1.6 cells gives 1 and -1.6 gives -1.
        int gridX = (int)(Target.position.x / CellSize);
        int gridZ = (int)(Target.position.z / CellSize);

        for (int x=-1; x<2; x++)
        {
            for (int z=-1; z<2; z++)
            {
                if (gridX + x == 0 && gridZ + z == 0)
                {
                    Parts[0].Prefab.SetActive(true);
                    SetTile(x, z, Parts[0].Prefab);
                }//if
                else
                {
                    GameObject plot = Instantiate( PickRandomPart(x + gridX, z + gridZ).Prefab );
                    // The copy shows even when the shared Parts[0] object it came from is hidden.
                    plot.SetActive(true);
                    plot.transform.rotation = Quaternion.Euler(0, 90 * Random.Range(0, 4), 0);
                    // Tiles sit at whole multiples of CellSize: with CellSize 10, center cell 2
                    // and offset -1, the tile goes to x = 10.
                    plot.transform.position = new Vector3(gridX * CellSize + CellSize * x, 0, gridZ * CellSize + z * CellSize);
                    SetTile(x, z, plot);
                }
            }//for
        }//for

        lastX = gridX;
        lastZ = gridZ;
    }//RebuildGrid()
	

    private IEnumerator Updater()
    {
        yield return new WaitForSeconds(0.25f);

        // Here the cell is rounded to nearest, so 1.6 cells gives 2.
        int gridX = Mathf.RoundToInt(Target.position.x / CellSize);
        int gridZ = Mathf.RoundToInt(Target.position.z / CellSize);

        // With no cell change, a fresh Updater coroutine is started to check again later.
        if (gridX == lastX && gridZ == lastZ) 
        {
            StartCoroutine(  Updater() );
            yield break;
        }//if

        // The copy keeps the old layout readable while tiles is refilled with the shifted ones.
        GameObject[,] oldTiles = (GameObject[,])tiles.Clone();


        int deltaX = gridX - lastX;
        int deltaZ = gridZ - lastZ;

        for (int offsetX=-1; offsetX<2; ++offsetX)
        {
            for (int offsetZ=-1; offsetZ<2; ++offsetZ)
            {
                // Each slot takes the old tile one move further along; after a one-cell move in
                // +x, slot -1 takes old slot 0 and slot 1 gets null, since old slot 2 is out of
                // range.
                GameObject movedTile = GetTileIn(offsetX+deltaX, offsetZ+deltaZ, oldTiles);
                SetTile(offsetX, offsetZ, movedTile);
                   
            }//z
        }//x

        //remove old tiles
        for (int removeX=-1; removeX<2; ++removeX)
        {
            for (int removeZ=-1; removeZ<2; ++removeZ)
            {
                GameObject staleTile = GetTile(removeX, removeZ);
                // An empty new slot marks the old tile in the mirrored slot as left behind; after
                // a one-cell move in +x, old slot -1 is dropped.
                if (!staleTile)
                {
                    GameObject farTile = GetTileIn(-removeX, -removeZ, oldTiles);
                    if (farTile)
                    {
                        // The shared Parts[0] object is only hidden so it can be shown again when
                        // Target returns to the origin cell.
                        if (farTile == Parts[0].Prefab) farTile.SetActive(false);
                        else Destroy(farTile);
                    }
                }
            }//z
        }//x

        //generate new
        for (int addX=-1; addX<2; ++addX)
        {
            for (int addZ=-1; addZ<2; ++addZ)
            {
                // Slots still empty after the shift are filled just as RebuildGrid fills them.
                GameObject part = GetTile(addX, addZ);
                if (part == null)
                {
                    if (gridX + addX == 0 && gridZ + addZ == 0)
                    {
                        Parts[0].Prefab.SetActive(true);
                        SetTile(addX, addZ, Parts[0].Prefab);
                    }//if
                    else
                    {
                        GameObject newTile = Instantiate( PickRandomPart(addX + gridX, addZ + gridZ).Prefab );
                        newTile.SetActive(true);
                        newTile.transform.rotation = Quaternion.Euler(0, 90 * Random.Range(0, 4), 0);
                        newTile.transform.position = new Vector3(gridX * CellSize + CellSize * addX, 0, gridZ * CellSize + addZ * CellSize);
                        SetTile(addX, addZ, newTile);   
                    }
                }//if 
            }//for
        }//for


        lastX = gridX;
        lastZ = gridZ;


        //repeat
        StartCoroutine( Updater() );
    }//Updater()


    public struct Cpart
    {
        public GameObject Instance;
        private int x;
        private int z;

        public Cpart(GameObject instance, int x, int z)
        {
            this.Instance = instance;
            this.x = x;
            this.z = z;
        }
    }//Cpart


    /// <summary>
    /// Slot [x+1, z+1] holds the tile at offset (x, z) from Target's cell; [1,1] is the center.
    /// </summary>
    private GameObject[,] tiles = new GameObject[3, 3];
   

    /// <summary>
    /// Floors x/CellSize and picks by the fraction: above 0.7 gives floor+1, above 0.3 gives floor,
    /// otherwise floor-1; 2.8 gives 3, 2.5 gives 2, 2.1 gives 1.
    /// </summary>
    public int GetGridX()
    {
        float p = Target.position.x / CellSize;
        int flo = Mathf.FloorToInt(p);
        float decimals = p - flo;
        if (decimals > 0.7f)
            return flo + 1;
        if (decimals > 0.3f)
            return flo;
        return flo - 1;
    }

    public int GetGridZ()
    {
        float p = Target.position.z / CellSize;
        int flo = Mathf.FloorToInt(p);
        float decimals = p - flo;
        if (decimals > 0.7f)
            return flo + 1;
        if (decimals > 0.3f)
            return flo;
        return flo - 1;
    }


    public GameObject GetTile(int x, int z)
    {
        // Offsets outside -1..1 give null, which Updater treats as no tile.
        if (x < -1 || z < -1 || x > 1 || z > 1) return null;
        return tiles[x + 1, z + 1];
    }

    public GameObject GetTileIn(int x, int z, GameObject[,] grid)
    {
        if (x < -1 || z < -1 || x > 1 || z > 1) return null;
        return grid[x + 1, z + 1];
    }

    public void SetTile(int x, int z, GameObject plot)
    {
        // There is no range check, so offsets outside -1..1 throw IndexOutOfRangeException.
        tiles[x + 1, z + 1] = plot;
    }

    

    /// <summary>
    /// Walks from the last part down, subtracting each weight until the draw reaches the remaining
    /// total; with weights 1 and 3, a draw of 2.5 picks Parts[1] and 0.5 picks Parts[0].
    /// </summary>
    public Part PickRandomPart(float x, float z)
    {
        float prob = Random.Range(0, totalProb);
        float cTotalProb = totalProb;

        for (int i=Parts.Length-1; i>-1; i--)
        {
            cTotalProb -= Parts[i].Weight;
            if (prob >= cTotalProb)
            {
                return Parts[i];
            }
        }

        return Parts[0];
    }

    
    
}
