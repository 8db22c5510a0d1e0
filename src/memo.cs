using UnityEngine;

[System.Serializable]
public class memo : MonoBehaviour
{
    /// <summary>
    /// The memory this thumbnail represents. atualizaMemos assigns it and preencheUmaMemo reads it.
    /// </summary>
    public WPPost memoria;
    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {

    }
}
