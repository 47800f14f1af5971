/*
 * Drives car damage visuals. SetHurt clamps damage to 0..1, passes it to the material's _a value
 * and swaps in up to three damaged meshes. ReSetEffect blinks the renderer, and HitEffect sets
 * _white for 0.1 s.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour{
    public Mesh[] carHitMesh;
	Material myMaterial;
    int flashTimes;
	// Use this for initialization
	void Start () {        
        myMaterial = renderer.material;
	}
    public void SetHurt(float v)
    {
        if (carHitMesh.Length == 0)
        {
            return;
        }
        if (v > 1)
        {
            v = 1;
        }
        if (v < 0)
        {
            v = 0;
        }
        renderer.material.SetFloat("_a", v);

        // The checks run in order, so the highest threshold passed wins: 0.6 with three meshes
        // uses the second mesh. At 0.2 or below the mesh is left unchanged.
        if (v > 0.2)
        {
            GetComponent<MeshFilter>().mesh = carHitMesh[0];
        }
        if (v > 0.5 && carHitMesh.Length >= 2)
        {
            GetComponent<MeshFilter>().mesh = carHitMesh[1];
        }
        if (v > 0.8 && carHitMesh.Length >= 3)
        {
            GetComponent<MeshFilter>().mesh = carHitMesh[2];
        }
    }
    public void ReSetEffect() 
    {
        Invoke("ChangeToHit", 0.1f);
        // Each hide/show cycle takes 0.2 s, so eight cycles blink for about 1.6 s.
        flashTimes = 8;
    }
    void ChangeToShow()
    {
        renderer.enabled = true;
        flashTimes--;

        if (flashTimes > 0)
        {
            Invoke("ChangeToHit", 0.1f);
        }
    }
    void ChangeToHit()
    {
        Invoke("ChangeToShow", 0.1f);
        renderer.enabled = false;
    }

	public void HitEffect()
	{
        renderer.material.SetFloat("_white", 1);
        Invoke("ChangeToNomarl", 0.1f);
	}
    void ChangeToNomarl()
    {
        renderer.material.SetFloat("_white", 0);
    }
}
