using DBServices;
using DBServices.PMS;
using System;

namespace PMSModule
{
    class CounterUtils
    {
        /// <summary>
        /// Вычисление количества дней между датами
        /// </summary>
        /// <param name="firstDate"></param>
        /// <param name="secondDate"></param>
        /// <returns></returns>
        public static int GetDifferenceInDays(DateTime firstDate, DateTime secondDate)
        {
            // Only calendar days count: times of day are dropped, so 23:59 and 00:01 of the next
            // day give 1. The result is negative when firstDate is earlier.
            return firstDate.Date.Subtract(secondDate.Date).Days; // количество дней между датами
        }

        /// <summary>
        /// Проверка ошибочности занесенного значения счетчика (ошибка считается если новое значение больше максимальной нормы, 
        /// вычисленной через кол-во дней прошедших между датами последнего наработанного и введенному при корректировке с учетом макс. нормы прироста в день,
        /// либо, если дата корректировки раньше даты последнего наработанного, больше последнего наработанного значения) 
        /// </summary>
        /// <param name="selectCounter">корректируем. объект счетчика</param>
        /// <param name="counterValueToCheck">новое значение счетчика</param>
        /// <param name="dateValueToCheck">новая дата обновления</param>
        /// <returns></returns>
        public static bool HasErrorIncrease(PMS_Counter selectCounter, decimal counterValueToCheck, DateTime dateValueToCheck)
        {
            if (selectCounter.ReadoutValue.HasValue)
            {
                // ReadoutValue is compared as a date here and is also the base date for the day
                // count, while the base counter value is Value.
                if (dateValueToCheck >= selectCounter.ReadoutValue.Value) // если дата корректировки не раньше последнего наработанного значения
                {
                    // With no daily norm set for the counter type, any value on or after the
                    // readout date is accepted, including a decrease.
                    if (selectCounter.CounterType.MaxIncreasePerDay.HasValue)
                    {
                        // The +1 counts both end days, so a same-day correction still allows one
                        // day of growth. Example: last readout on the 10th at value 1000, max 24
                        // per day, new date the 12th: 3 days, limit 1072.
                        int numDays = GetDifferenceInDays(dateValueToCheck, selectCounter.ReadoutValue.Value) + 1; // количество дней между датами
                        decimal maxNorm = selectCounter.Value + numDays * selectCounter.CounterType.MaxIncreasePerDay.Value; // максимальная норма изменения счетчика
                        if (counterValueToCheck > maxNorm) return true; // ошибка введенное значение больше максимальной нормы
                        else return false;
                    }
                    else return false;
                }
                else
                {
                    // A correction dated before the last readout may not go above the last readout
                    // value, whatever the daily norm.
                    if (counterValueToCheck > selectCounter.Value) return true; // ошибка - введенное значение больше последнего наработанного
                    else return false;
                }
            }
            else
            {
                // A counter that has never been read out has nothing to check against, so every
                // value passes.
                return false;
            }
        }

        /// <summary>
        /// Проверка ошибочности занесенного значения счетчика (ошибка считается если новое значение больше максимальной нормы, 
        /// вычисленной через кол-во дней прошедших между датами последнего корректированного и введенному при корректировке с учетом макс. нормы прироста в день;
        /// при отсутствии последнего корректированного значения проверка ведется по последнему наработанному) 
        /// </summary>
        /// <param name="selectCounter">корректируем. объект счетчика</param>
        /// <param name="counterValueToCheck">новое значение счетчика</param>
        /// <param name="dateValueToCheck">новая дата обновления</param>
        /// <param name="currentJobHistoryCounterValue">текущее(последнее корректированное) значение счетчика</param>
        /// <param name="currentJobHistoryDateValue">текущая(последняя корректированная) дата обновления счетчика</param>
        /// <returns></returns>
        public static bool HasErrorIncrease(PMS_Counter selectCounter, decimal counterValueToCheck, DateTime dateValueToCheck, decimal? currentJobHistoryCounterValue, DateTime? currentJobHistoryDateValue)
        {
            // Both the last corrected value and its date must be present; if either is null, the
            // check falls back to the last readout.
            if (currentJobHistoryCounterValue.HasValue && currentJobHistoryDateValue.HasValue)
            {
                // A correction dated before the last corrected date is never flagged here, unlike
                // the readout-based overload.
                if (dateValueToCheck >= currentJobHistoryDateValue.Value) // если дата корректировки не раньше последнего корректированного значения
                {
                    if (selectCounter.CounterType.MaxIncreasePerDay.HasValue)
                    {
                        // The +1 counts both end days, as in the readout-based check: last
                        // corrected 500 on the 1st, 10 per day, new date the 1st gives a limit of
                        // 510.
                        int numDays = GetDifferenceInDays(dateValueToCheck, currentJobHistoryDateValue.Value) + 1; // количество дней между датами
                        decimal maxNorm = currentJobHistoryCounterValue.Value + numDays * selectCounter.CounterType.MaxIncreasePerDay.Value; // максимальная норма изменения счетчика
                        if (counterValueToCheck > maxNorm) return true; // ошибка введенное значение больше максимальной нормы
                    }
                }
            }
            else return HasErrorIncrease(selectCounter, counterValueToCheck, dateValueToCheck);
            return false;
        }
    }
}
