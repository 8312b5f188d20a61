namespace DBServices.PMS
{
    /// <summary>
    /// Сущность, создание которой на судне не требует принятия компанией
    /// </summary>
    public interface PMS_INotRequiredAcceptByCompany
    {
    }

    /// <summary>
    /// Сущность, которую судно выгружает компании
    /// </summary>
    public interface PMS_ICanExportToCompany
    {
    }

    /// <summary>
    /// Сущность, которую компания выгружает судну
    /// </summary>
    public interface PMS_ICanExportToShip
    {
    }

    /// <summary>
    /// Сущность слоя "Образцы" (шаблонный объект, работа), владеющая шаблонными ссылками
    /// </summary>
    public interface ITEntity
    {
        int Id { get; set; }
    }
}
