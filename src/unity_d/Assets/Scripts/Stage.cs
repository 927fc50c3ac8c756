/*
 * Shows a banner texture for the current turn phase and the side whose turn it is. LateUpdate
 * reads GameModel every frame but acts only when the state differs from the last one it saw. It
 * then picks one of ten textures by side and phase, shows the banner and queues a hide. During
 * sacrifice the banner stays shown, and in any unlisted state it only slides out. Start enlarges
 * the inset once for 960-pixel-wide screens.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{	

	public Texture playerDraw;
	public Texture playerSacrifice;
	public Texture playerAction;
	public Texture playerTarget;
	public Texture playerFinished;

	public Texture enemyDraw;
	public Texture enemySacrifice;
	public Texture enemyAction;
	public Texture enemyTarget;
	public Texture enemyFinished;
	
	/// <summary>
	/// Starts at the enum's default value, so a first state equal to that default causes no texture
	/// change until the state moves on.
	/// </summary>
	GameState.GameStateType lastKnownState;

	private void Start()
	{
		// Only an exact width of 960 doubles the width, height and vertical offset; every other
		// width keeps the inset as set in the scene.
		if( Screen.width == 960 )
		{
			var insets = guiTexture.pixelInset;
			insets.width *= 2;
			insets.height *= 2;
			insets.y *= 2;
			guiTexture.pixelInset = insets;			
		}
	}
		
	void LateUpdate ()
	{
		float posX = 0.98f;
		float posY = 1.16f;
		// The two listed widths use a larger hide position than the default 1.16.
		if(Screen.width == 480 || Screen.width == 960)
		{
			posY = 1.32f;
		}
		if(GameModel.CurGameState() != lastKnownState){
			lastKnownState = GameModel.CurGameState();
			// Side 0 uses the player textures; any other value uses the enemy set.
			if( GameModel.CurSide() == 0 )
			{ // player
				if(lastKnownState == GameState.GameStateType.draw){
					gameObject.guiTexture.texture = playerDraw;
				}else if(lastKnownState == GameState.GameStateType.sacrifice){
					gameObject.guiTexture.texture = playerSacrifice;
				}else if(lastKnownState == GameState.GameStateType.action){
					gameObject.guiTexture.texture = playerAction;
				}else if(lastKnownState == GameState.GameStateType.target){
					gameObject.guiTexture.texture = playerTarget;
				}else if( lastKnownState == GameState.GameStateType.discard)
				{
					gameObject.guiTexture.texture = playerFinished;
				}else{
					//hide
					sTween.moveTo(gameObject,0f,0f,0.03f,posY,0f);
					return;
				}
			}else{ // enemy
				if(lastKnownState == GameState.GameStateType.draw){
					gameObject.guiTexture.texture = enemyDraw;
				}else if(lastKnownState == GameState.GameStateType.sacrifice){
					gameObject.guiTexture.texture = enemySacrifice;
				}else if(lastKnownState == GameState.GameStateType.action){
					gameObject.guiTexture.texture = enemyAction;
				}else if(lastKnownState == GameState.GameStateType.target){
					gameObject.guiTexture.texture = enemyTarget;
				}else if( lastKnownState == GameState.GameStateType.discard)
				{
					gameObject.guiTexture.texture = enemyFinished;
				}else{
					//hide
					sTween.moveTo(gameObject,0f,0f,0.03f,posY,0f);
					return;
				}
			}
			sTween.stop( gameObject );
			//show
			sTween.moveTo(gameObject,0.5f,0f,0.03f,posX,0f);
			//hide
			if(lastKnownState != GameState.GameStateType.sacrifice){
				// Don't hide if player is sacrificing
				sTween.moveTo(gameObject,0.5f,2.5f,0.03f,posY,0f);
			}
		}
	}
}
