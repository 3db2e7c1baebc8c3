/*
 * Overwrites the file at the constructor's path with a UTF-8 header and one sample row dated
 * today, using comma decimals and the eight-column order that FileMethods.ReadRow checks.
 */
using System.Text;

namespace Checker.Data
{
    /// <summary>
    /// Шаблон .csv, который читает FileMethods.ReadFile.
    /// </summary>
    internal class DefaultFileGenerator
    {
        private readonly string path;

        public DefaultFileGenerator(string path)
        {
            this.path = path;
        }

        public void GenerateDefault()
        {
            File.WriteAllLines(path, new[]
            {
                "Дата;Наличные;Безналичные;НДС;СНО;Тип чека;Тип коррекции;Кассир",
                $"{DateTime.Today:dd.MM.yyyy};100,50;0;20%;осн;7;0;Иванов И.И."
            }, Encoding.UTF8);
        }
    }
}
