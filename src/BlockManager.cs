using UnityEngine;

public class BlockManager : MonoBehaviour {

    ////instance
    public static BlockManager instance;

    //first block
    public GameObject firstBlock;

    //other block prefabs
    public GameObject[] blockPrefabs;

    //test blocks, spawned in order when any are set
    public GameObject[] testBlocks;

    /// <summary>
    /// Parent for every spawned block, keeping the hierarchy grouped under "All Blocks".
    /// </summary>
    GameObject blockContainer;
    bool isFirstBlock = true;

    int count ;

    void Awake () {
        instance = this;

        blockContainer = new GameObject ("All Blocks");
    }

    GameObject tempBlock;
    internal void GenerateBlock (Vector3 pos) {
        //the first block has its own prefab, so it is instantiated seperately
        if (testBlocks.Length > 0) {
            tempBlock = Instantiate(testBlocks[count], pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform ;
            count++;
            // Wraps back to the first test block, so with 3 test blocks the order is 0, 1, 2, 0,
            // 1, and so on.
            count %= testBlocks.Length ;
        }
        else if (isFirstBlock) {
            tempBlock = Instantiate(firstBlock, pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform ;
            isFirstBlock = false;
        }
        else {

        // Random.Range with integers excludes the upper bound, giving an index from 0 to Length
        // minus 1.
        int randomIndex = Random.Range(0, blockPrefabs.Length);

            tempBlock = Instantiate(blockPrefabs[randomIndex], pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform ;
        }
    }
}
