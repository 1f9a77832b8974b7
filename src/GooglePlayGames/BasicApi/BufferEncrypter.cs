namespace GooglePlayGames.BasicApi {

	/// <summary>
	/// Buffer encrypter.
	/// </summary>
	public delegate byte[] BufferEncrypter (bool encrypt, byte[] data);
}
