// The example host's model table: every part of the "skeleton" and "muscles" parents, with
// the level tag it carries and its world position. The parts lie on the plane z = 0, 1.6 apart,
// facing a camera at (0, 0, -12) that looks along +z; a part named with "left" sits at +x, on
// the viewer's right, as the patient's left side does.
public static class ModelParts
{
	public static readonly (string Parent, string Name, string Tag, float X, float Y, float Z)[] Parts =
	{
		("skeleton", "Skull", "top", -0.8f, 4.0f, 0f),
		("skeleton", "Clavicle_left", "top", 2.4f, 4.0f, 0f),
		("skeleton", "Clavicle_right", "top", -2.4f, 4.0f, 0f),
		("skeleton", "Sternum", "front", -0.8f, 2.4f, 0f),
		("skeleton", "Humerus_left", "leftDeep", 2.4f, 2.4f, 0f),
		("skeleton", "Humerus_right", "rightDeep", -2.4f, 2.4f, 0f),
		("skeleton", "Spine", "backDeep", -0.8f, 0.8f, 0f),
		("skeleton", "Pelvis", "bottomDeep", -0.8f, -0.8f, 0f),
		("skeleton", "Femur_left", "leftSuperDeep", 2.4f, -2.4f, 0f),
		("skeleton", "Femur_right", "rightSuperDeep", -2.4f, -2.4f, 0f),
		("skeleton", "Tibia_left", "bottomSuperDeep", 2.4f, -4.0f, 0f),
		("skeleton", "Tibia_right", "bottomSuperDeep", -2.4f, -4.0f, 0f),
		("muscles", "Trapezius", "back", 0.8f, 4.0f, 0f),
		("muscles", "Deltoid_left", "left", 4.0f, 4.0f, 0f),
		("muscles", "Deltoid_right", "right", -4.0f, 4.0f, 0f),
		("muscles", "Biceps_left", "front", 4.0f, 2.4f, 0f),
		("muscles", "Biceps_right", "front", -4.0f, 2.4f, 0f),
		("muscles", "Diaphragm", "frontSuperDeep", 0.8f, 2.4f, 0f),
		("muscles", "Brachialis_left", "leftDeep", 4.0f, 0.8f, 0f),
		("muscles", "Brachialis_right", "rightDeep", -4.0f, 0.8f, 0f),
		("muscles", "Psoas_left", "leftSuperDeep", 2.4f, -0.8f, 0f),
		("muscles", "Psoas_right", "rightSuperDeep", -2.4f, -0.8f, 0f),
		("muscles", "Soleus_left", "backDeep", 4.0f, -4.0f, 0f),
		("muscles", "Soleus_right", "backDeep", -4.0f, -4.0f, 0f),
	};
}
