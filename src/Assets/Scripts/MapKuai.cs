/*
 * Runs the removal of a map block. ZhaHui plays an effect and any audio component, records the
 * grid cell, and schedules DestroyThis 0.6 seconds later. DestroyThis clears that cell in
 * SceneManager, destroys the block or, for id 3019, advances the scene state, and may spawn an
 * item prefab into SceneManager's item list under this block's index. DestroyThisJinBi instead
 * swaps the block for a 1013 prefab after one second. DongHua spawns the "_BAO" effect prefab and
 * hides this block, optionally showing it again later.
 */
using UnityEngine;

public class MapKuai : MonoBehaviour
{
    private mapSrcLevel _mapSrcLevel;
    public int _playerid = 0;
    public int _id = 0;
    public int hp = 0;
    public int _index = 0;
    public int _itemid = 0;
    SkeletonAnimation skeletonAnimation = null;

    public bool zha = false;
    private bool _IsInCamera = false;
    public float _pianYi = 0f;
    public float _pianYiXXX = 0f;

    public mapSrcLevel MapSrcLevel
    {
        get
        {
            return _mapSrcLevel;
        }
        set
        {
            _mapSrcLevel = value;
            // _index is copied from the value at assignment time, so later changes to value.index
            // do not reach _index; a null value throws here.
            _index = _mapSrcLevel.index;
        }
    }

    public bool IsInCamera
    {
        get { return _IsInCamera; }
        set { _IsInCamera = value; }
    }

    /// <summary>
    /// These stay -1 until ZhaHui records a cell, and DestroyThis skips clearing the grid while x
    /// is -1.
    /// </summary>
    private int x = -1;
    private int y = -1;

    // Use this for initialization
    void Start()
    {
        // This is null when the object has no SkeletonAnimation, and ZhaHui then falls back to
        // DongHua.
        skeletonAnimation= gameObject.GetComponent<SkeletonAnimation>();
    }

    public bool _des = false;
    /// <summary>
    /// The arguments are row then column, matching GameObjectZheDangList[y, x].
    /// </summary>
    public void ZhaHui(int y, int x)
    {
        if (skeletonAnimation != null)
        {
            skeletonAnimation.state.SetAnimation(0, "2", false);
        }
        else if (_id != 3019 && _id != 3018)
        {
            DongHua("2");
        }
        audio audio = this.GetComponent<audio>();
        if (audio != null)
        {
            audio.Play();
        }
        Invoke("DestroyThis", 0.6f);
        this.x = x;
        this.y = y;
    }
    void DestroyThis()
    {
        // This only clears the cell if ZhaHui recorded one and the id is not 3019.
        if (x != -1 && _id != 3019)
            SceneManager.GetInstance().GameObjectZheDangList[y, x] = null;

        if (_id != 3019)
            Destroy(this.gameObject);
        else
            SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_DES_MAINHOME_END);

        // This transform is still read below because Destroy only takes effect at the end of the
        // frame.
        if (_itemid != 0)
        {
            string name = gameDef.GetInstance().item_prefab + _itemid.ToString();
            GameObject objectPrefab = Resources.Load(name) as GameObject;

            if (objectPrefab == null)
            {
                // If no prefab exists for the item id, the 2001 item prefab is used instead.
                objectPrefab = Resources.Load(gameDef.GetInstance().item_prefab + "2001") as GameObject;
            }
            GameObject obj = Instantiate(objectPrefab) as GameObject;
            obj.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
            obj.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 0.2f, this.transform.position.z);

            GameObject temp = null;
            SceneManager.GetInstance()._itemList.TryGetValue(_index, out temp);
            if (temp != null)
            {
                // An existing item at this index is destroyed only in these states. Otherwise it
                // stays in the scene and only its dictionary entry is overwritten below.
                if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN
                    || SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE
                    || SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_END
                    || SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI
                    || SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI_END
                    )
                {
                    GameObject.Destroy(temp);
                    SceneManager.GetInstance()._itemList.Remove(_index);
                }
            }

            SceneManager.GetInstance()._itemList[_index] = obj;

            // The setter copies index while it is still the default, so the index and _index are
            // assigned again afterwards. The spawned prefab must carry a MapKuai.
            obj.GetComponent<MapKuai>().MapSrcLevel = new mapSrcLevel();
            obj.GetComponent<MapKuai>().MapSrcLevel.index = _index;
            obj.GetComponent<MapKuai>()._index = _index;
            obj.GetComponent<MapKuai>()._id = _itemid;
        }
    }

    public void ShowSpecialEffects()
    {

        // The effect plays only when the table flag is exactly 1. Passing true re-shows the block
        // 0.8 seconds later.
        if (TableManager.GetInstance().ConstructionDataTable[_id].specialEffects == 1)
        {
            DongHua("3", true);
        }

    }

    public void DestroyThisJinBi()
    {
        DongHua("2");
        Invoke("ShowJinBi", 1f);
    }
    public void ShowJinBi()
    {
        string bangname = gameDef.GetInstance().monester_prefab + "1013";
        GameObject bang = Resources.Load(bangname) as GameObject;
        GameObject obj = Instantiate(bang) as GameObject;
        obj.transform.parent = this.transform.parent;
        obj.transform.position = new Vector3(this.transform.position.x, this.transform.position.y - 0.3f, this.transform.position.z);
        // The replacement keeps this block's parent and _playerid, and is placed 0.3 lower.
        MapKuai mangkuai = obj.transform.GetComponent<MapKuai>();
        mangkuai.MapSrcLevel = new mapSrcLevel();
        mangkuai.MapSrcLevel.id = 1013;
        mangkuai._id = 1013;
        obj.tag = "jinbi";
        mangkuai._playerid = _playerid;
        Destroy(this.gameObject);
        int x = SceneManager.GetInstance().getKuaiX(_index);
        int y = SceneManager.GetInstance().getKuaiY(_index);
        SceneManager.GetInstance().GetGameObjectZheDangList(y, x);

        // The scene moves on only from SCENESTATE_SUCC_ITEM_TO_JINBI_END.
        if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI_END)
        {
            SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_SHOW_JINBI);
        }
    }

    void DongHua(string name, bool show = false)
    {
        // For example, _id 3018 loads map_prefab + "3018_BAO". When that prefab is missing, the
        // method returns before the block is hidden.
        GameObject bang = Resources.Load(gameDef.GetInstance().map_prefab + _id.ToString() + "_BAO") as GameObject;
        if (bang == null)
            return;
        GameObject obj = Instantiate(bang) as GameObject;

        obj.transform.localPosition = new Vector3(this.transform.position.x, this.transform.position.y - 0.54f, this.transform.position.z - 0.1f);
        obj.GetComponent<MapKuaiZhaHui>().play(name);
        this.active = false;
        if (show)
            Invoke("ShowThis", 0.8f);
    }

    public void ShowThis()
    {
        // The block is shown again only if it is still hidden and SceneManager reports it inside
        // the camera. Otherwise it stays hidden.
        if (this.active == false && SceneManager.GetInstance().IsInCamera(this.transform))
            this.active = true;
    }
}
