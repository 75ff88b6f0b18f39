/*
 * Moves the player by the horizontal and vertical axes relative to the main camera, optionally
 * turning it toward the movement direction. When a sphere is assigned, a second step then snaps
 * the player onto the sphere's surface. That step also stands the player along the surface normal,
 * so walking bends around the sphere instead of leaving it.
 */
using UnityEngine;
using Cinemachine.Utility;

public class PlayerMoveOnSphere : MonoBehaviour
{
    public float speed = 5;          // スピード

    public bool rotatePlayer = true; // プレイヤーは移動方向に回転するか
    public float rotationDamping = 0.5f; // 回転の速さ

    public SphereCollider Sphere;

    void Update()
    {
        // カメラの向きを基に、キーを押した方向を計算する
        var moveDir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        if (moveDir.magnitude > 0) // キーを押している間は動作する
        {
            // カメラの向きの分だけ回転させる
            moveDir = Camera.main.transform.rotation * moveDir;

            if (moveDir.magnitude > 0.001f)
            {
                // 計算した方向に移動する
                transform.position += moveDir * (speed * Time.deltaTime);

                if (rotatePlayer)
                {
                    // プレイヤーの向きを回転させる
                    var amount = Cinemachine.Utility.Damper.Damp(1, rotationDamping, Time.deltaTime);
                    var targetRotation = Quaternion.LookRotation(moveDir.normalized, transform.up);
                    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, amount);
                }
            }

        }

        if (Sphere != null) // 球体に沿った移動をさせる
        {
            Vector3 v = transform.position - Sphere.transform.position;
            v = v.normalized; // 球体の中心からプレイヤーへのベクトル

            // プレイヤーの正面のベクトルを球体に沿うように調整
            Vector3 x = transform.forward.ProjectOntoPlane(v);

            // プレイヤーを球体の表面の位置に固定
            transform.position = Sphere.transform.position + v * (Sphere.radius + transform.localScale.y / 2);
            // Forward follows the projected heading and up follows the normal, which keeps the
            // player upright on the surface.
            transform.rotation = Quaternion.LookRotation(x, v); // 移動方向と見た目を調整
        }
    }
}
