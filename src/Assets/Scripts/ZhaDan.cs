using UnityEngine;

public class ZhaDan : MonoBehaviour
{
    public int _range = 2;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
