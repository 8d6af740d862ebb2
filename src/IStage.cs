using UnityEngine;

/*
 * What the engine and the enemies ask of a stage: its moving floor and walls, the obstacles, enemies and
 * power-ups it generates, and the tutorial step. Stage1 is the stage of the game.
 */
public interface IStage {

	void moveTopY(float cordY);
	void setNewStageWallLeft(int index, GameObject item);
	void setNewStageWallRight(int index, GameObject item);
	void setNewStageFloor(int index, GameObject item);
	void generateCannonMotoPowerUp();
	void generateSwordPowerUp();
	void generateOrbFromEnemyShooterMode(float x, float y, float z);
	void setLastEnemyPosition(float x, float y, float z);
	void generateWeaponSpinner();
	int getTutorialStep();
	void setTutorialStep(int valueStep);
	void destroyAllEnemy();
	void destroyAllObstacles();
	bool isEnemyPresentByType(int type);
	bool isEnemyPresent();
	void generateOrb();
	void generateEnemy(int enemyType, int numberEnemy);
	void moveStage(float speed);
	void generateOstacles(float frequency, int corridorPosition);
}
