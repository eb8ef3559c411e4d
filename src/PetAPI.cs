/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public enum PetAPI
{
    MSG_S2C_POS_PET_LIST_D201 = 0xd201,
    SYNC_USE_BOOK_D264 = 0xd264,
    SYNC_COLLECT_D265 = 0xd265,
    PET_BOOK_COMPOSE_RESULT_D275 = 0xd275,
    SYNC_AUTO_OPEN_PET_INFO_D27B = 0xd27b,
}
