/*
 * Spawns one piece per request. When spawn is set, the next physics step instantiates
 * Minos[minoType] at a column offset, turned spin quarter-turns and scaled by size, then clears
 * the flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnMino : MonoBehaviour
{
    public List<GameObject> Minos;
    public bool spawn;
    public int minoType;
    public int spawnPoint;
    public int spin;
    public int size;

    // 開始処理
    private void Start()
    {
     }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        if (spawn) {
            // Half-column shift: 0.5 for type 5 with even spin, for other types with odd spin, and
            // for type 6 with even spin; otherwise 0. Example: type 0, column -3, spin 1 gives (-3
            // + 0.5) * 2.875 = -7.1875.
            double spinControl = minoType == 5 && spin % 2 == 0 ? 0.5 : minoType != 5 && spin % 2 == 1 ? 0.5 : minoType == 6 ? 0.5 : 0;
            float x = (float)((spawnPoint + spinControl) * 2.875);
            Quaternion ro = transform.rotation * Quaternion.Euler(0, 0, 90 * spin);

            GameObject obj = Instantiate(Minos[minoType], new Vector3(transform.localPosition.x + x, transform.localPosition.y, transform.localPosition.z), ro);
            obj.transform.localScale = new Vector3(obj.transform.localScale.x * size, obj.transform.localScale.y * size, transform.localScale.z);
            spawn = false;
        }
    }
}
