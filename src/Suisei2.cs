/*
 * Creates a SpawnMino spawner 40 units above itself at start. On the first player touch it plays a
 * sound and spawns suisei. It then copies one of 15 minoArray rows to the spawner every 30 physics
 * steps. Each row holds a spawn flag, type, column, quarter-turns and size. Feeding stops after
 * the last row, or as soon as the shared attempt count differs from its value at start.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Suisei2 : MonoBehaviour
{
    // 変数（パブリック）
    public GameObject Minos;
    public GameObject suisei;
    public TouchCheck player;

    // 変数（プライベート）
    private SpriteRenderer charSprite; // キャラクター表示用の画像
    private EnemyInfo enemyInfo; // 敵共通情報

    private bool near; // プレイヤーの接近状態
    private SpawnMino minos;
    /// <summary>
    /// Starting at 30 feeds the first row on the same step the player is first detected.
    /// </summary>
    private int frame = 30;
    /// <summary>
    /// The two flag-0 rows pause for 60 steps in total. The last row, type 5 with spin 0, shifts
    /// half a column: (-6 + 0.5) * 2.875 = -15.8125, and it is doubled in size.
    /// </summary>
    int[,] minoArray = new int[,] {
        {1,4,-4,0,1},
        {1,2,-3,1,1},
        {1,6,-9,0,1},
        {1,0,-7,3,1},
        {1,2,-8,0,1},
        {1,1,-6,1,1},
        {1,3,-4,1,1},
        {1,2,-4,0,1},
        {1,0,-7,1,1},
        {1,4,-9,3,1},
        {1,5,-2,1,1},
        {1,5,-7,0,1},
        {0,0,0,0,1},
        {0,0,0,0,1},
        {1,5,-6,0,2}
    };
    private int deathCount;
    private int count;

    // 開始処理
    private void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        minos = Instantiate(Minos, new Vector3(transform.position.x, transform.position.y + 40, transform.position.z+1), transform.rotation).GetComponent<SpawnMino>();

        enemyInfo = GetComponent<EnemyInfo>();
        deathCount = StCo.deathCount;
    }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        Spawn();
    }

    // ミノを配置する
    private void Spawn() {
        // 生成のきっかけ
        if (player.IsTouch())
        {
            if(!near) SEManager.Instance.Play("SE/magic1");
            if(!near) Instantiate(suisei, new Vector3(transform.position.x, transform.position.y, transform.position.z+1), transform.rotation);
            near = true;
        }
        if (near) {
            if (frame == 30) {
                minos.spawn = minoArray[count,0] == 1;
                minos.minoType = minoArray[count,1];
                minos.spawnPoint = minoArray[count,2];
                minos.spin = minoArray[count,3];
                minos.size = minoArray[count,4];
                frame = 0;
                count++;
            }
            // Once count reaches 15, frame stays at 0, so the array is never read past its last
            // row.
            if (deathCount == StCo.deathCount && count < 15) {
                frame++;
            }
        }
    }

}
