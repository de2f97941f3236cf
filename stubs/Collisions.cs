// Stand-in for the character controller's collision types that SuperCollision holds; nothing
// calls any of their members.
public class CollisionSphere
{
}

public class SuperCollisionType
{
}
