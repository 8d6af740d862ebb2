/*
 * The falchion's laser shot: a shot like the drone's (LaserEnemy).
 */
using UnityEngine;

public class LaserFalchion : LaserEnemy {
}
