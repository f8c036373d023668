/*
 * Each time the object is enabled, waits ten end-of-frame yields, then finds the highest render
 * queue among this object's UIPanel draw calls. It then sets every child particle renderer one
 * above that value, so the particles draw over the panel.
 */
using UnityEngine;
using System.Collections;

public class ChangeParticleSysRenderQueue : MonoBehaviour {

	public int _maxRenderQueue;
	public int effectRendererQueue;

	void ChangeEffectRender() {
		StartCoroutine(_ChangeEffectRender());
	}

	IEnumerator _ChangeEffectRender() {
		for (int i = 0; i < 10; i++) {
			yield return new WaitForEndOfFrame();
		}
		
		UIPanel panel = GetComponent<UIPanel>();
		for (int i = 0; i < panel.drawCalls.Count; i++) {
			// _maxRenderQueue is never reset, so it keeps its previous value across enables and
			// only grows. Example: draw calls at 3000 and 3002 give the particles queue 3003.
			_maxRenderQueue = System.Math.Max(panel.drawCalls[i].renderQueue, _maxRenderQueue);
		}
		
		effectRendererQueue = _maxRenderQueue + 1;
		
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
		if (particles != null) {
			for (int i = 0; i < particles.Length; i++) {
				ChangeRendererSetting(particles[i].GetComponent<Renderer>());
			}
		}
	}

	void ChangeRendererSetting(Renderer render) {
		if (render == null) {
			Debug.LogWarning("------>null.");
			return;
		}

        // Reading Renderer.material gives this renderer its own material instance, so the change
        // does not touch the shared material.
        render.material.renderQueue = effectRendererQueue;//渲染队列 通过判断谁Render Queue值的大小来判断谁先被渲染
	}

	void OnEnable() {
		ChangeEffectRender();
	}
}
