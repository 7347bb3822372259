/*
 * Fades the sprite toward ZoneColor[1] when BigFishIA raises SendDanger and toward ZoneColor[0] on
 * SendSafe. It subscribes in Awake and unsubscribes on destroy. Each event stops any running fade
 * first, so only one fade drives the colour at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DarknessEffect : MonoBehaviour
{
    private SpriteRenderer _spriteRender;
    private bool _isAnimating;

    private Coroutine routine;

    public Color[] ZoneColor;
    float smooth = 2.0f;

    void Awake()
    {
        _spriteRender = GetComponent<SpriteRenderer>();

        BigFishIA.SendDanger += GoDark;
        BigFishIA.SendSafe += GoSafe;

    }

    void OnDestroy()
    {
        BigFishIA.SendDanger -= GoDark;
        BigFishIA.SendSafe -= GoSafe;
    }

    void GoDark()
    {
        if (routine != null)
            StopCoroutine(routine);

        routine = StartCoroutine(AnimFade(ZoneColor[1], 25));
    }
    void GoSafe()
    {
        if (routine != null)
            StopCoroutine(routine);

        routine = StartCoroutine(AnimFade(ZoneColor[0], 25));
    }

    IEnumerator AnimFade(Color toColor, float time)
    {
        // The budget of 25 shrinks by deltaTime*smooth each frame, so with smooth 2 the fade runs
        // about 12.5 seconds while the colour eases ever closer to the target.
        while (time > 0.05f)
        {
            _spriteRender.color = Color.Lerp(_spriteRender.color, toColor, Time.deltaTime * smooth);
            time -= Time.deltaTime * smooth;

            yield return null;
        }

    }
}
