/// <summary>
/// The player's recorded pose, one record a bone.
/// </summary>
[System.Serializable]
public class BodyInfo {
	/// <summary>
	/// One record for each of Ragdoll's thirteen bones, under the same names; there is no neck,
	/// though Scene builds one.
	/// </summary>
	public BoneInfo ass = new BoneInfo();
	public BoneInfo spine = new BoneInfo();
	public BoneInfo head = new BoneInfo();
	public BoneInfo shoulderL = new BoneInfo();
	public BoneInfo shoulderR = new BoneInfo();
	public BoneInfo forearmL = new BoneInfo();
	public BoneInfo forearmR = new BoneInfo();
	public BoneInfo thighL = new BoneInfo();
	public BoneInfo thighR = new BoneInfo();
	public BoneInfo legL = new BoneInfo();
	public BoneInfo legR = new BoneInfo();
	public BoneInfo footL = new BoneInfo();
	public BoneInfo footR = new BoneInfo();
}
