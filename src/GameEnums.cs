/// <summary>
/// Shared enums for drops, prices, payment, UI, confirm modes, server endpoints, item uses, server
/// error codes and language keys. GameErrorType values are set explicitly, and NO_ERROR (0) is the
/// one CreatRoleSystem checks. ClientLanguageData looks text up by a GameLanguage name via
/// ToString.
/// </summary>
public enum DropType { CARD, CardChip, EQUIP, EquipmentChip, ITEM, SKILL, STONE }

public enum PriceType { Gem, Gold }

public enum PayCardType { Gem, Month }

public enum GameUIType { NONE }

public enum GameConfirmType { SHOW, CENTER, ALL }

public enum ServerUrlType { Login, Cnd, Logic, First, Pay, Chat }

public enum ItemUseType { Milk }

public enum GameErrorType
{
    NO_ERROR = 0,
    REPEAT_MSG = 1,
    RANK_NEED_RESET = 2,
    ARENA_SCORE_NOT_GENERATED_WARN = 3,
    PLAYER_NOT_FOUND = 4,
    NOT_ENOUGH = 5,
    BAD_REQUEST = 6,
    NAME_EXIST = 7
}

public enum GameLanguage
{
    LANG_65, LANG_103, LANG_104, LANG_105, LANG_106, LANG_107, LANG_108, LANG_109, LANG_110, LANG_111, LANG_112,
    LANG_113, LANG_115, LANG_116, LANG_117, LANG_121, LANG_216, LANG_242, LANG_243, LANG_244, LANG_326, LANG_327,
    LANG_328, LANG_329, LANG_330, LANG_331, LANG_332, LANG_333, LANG_10116
}
