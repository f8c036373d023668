/*
 * Puts a skill's icon texture on the child plane's material and frees the material copy when the
 * object is destroyed.
 */
using UnityEngine;

public class MonsterSkillController : MonoBehaviour 
{
	[SerializeField][Header("技能ID")]
	private int skillid = 0;
	private Material mMaterialInstance;
	public void setSkillID(int _skillid)
	{
		skillid = _skillid;
		string texturename = Singleton<SkillManager>.Instance.m_SkillList[skillid].icon;
		// The icon name from the skill list is loaded from the Resources "skill" folder.
		Texture tex = Resources.Load("skill/"+texturename) as Texture;
		MeshRenderer meshRenderer = transform.Find("skillplane").GetComponent<MeshRenderer>();
		if(meshRenderer != null)
		{
			Material mat = meshRenderer.sharedMaterial;
			Material mat2 = meshRenderer.material;
			// Reading material clones the shared one for this renderer, so a differing result
			// marks a copy that OnDestroy must free.
			if(mat != mat2)
			{
				mMaterialInstance = mat2;
			}
			mat2.SetTexture("_MainTex",tex);
		}          
	}
	
	public int getSkillID()
	{
		return skillid;
	}
	
	void OnDestroy()
	{
		if (mMaterialInstance != null)
		{
			Destroy(mMaterialInstance);
		}
	}     
}
