/// <summary>
/// Every item: None marks an empty Build slot, Fists is the resting type, then the resources and the
/// build types that Creator places (each also a recipe result in CraftData).
/// </summary>
public enum ItemType {
    None,
    Fists,
    Wood,
    Stone,
    BFloor,
    BWall,
    BWallWW,
    BWallWD,
    BStair,
    BTable,
    BTableW,
    BTableA,
    BTableB,
    BTableM,
    BTableS,
    BBed,
    BBox,
    BRoof,
    BMetalTrap
}
