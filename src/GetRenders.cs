/*
 * On start, lists every Renderer under this object, inactive ones included, into a text buffer and
 * moves each renderer's material to render queue 8000.
 */
using System.Text;
using UnityEngine;

public class GetRenders : MonoBehaviour
{
    void Start()
    {
        StringBuilder sb = new StringBuilder();
        Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>(true);
        foreach (var renderer in renders)
        {
            sb.AppendFormat("{0} {1} {2}", renderer.gameObject.name, renderer.name, renderer.GetType().Name);
            sb.AppendLine();
            // Reading renderer.material gives each renderer its own material instance, so the
            // queue change does not touch the shared material.
            renderer.material.renderQueue = 3000 + 5000;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
