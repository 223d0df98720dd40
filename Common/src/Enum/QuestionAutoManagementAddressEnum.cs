/*
 * Offers two fixed address question options, ids 01 and 02, as shared static instances;
 * GetQuestionList builds a fresh list on each read, but both entries are those same shared
 * objects.
 */
using Common.Cemento.Enum;
using System;
using System.Collections.Generic;

namespace Common.Enum
{
    public class QuestionAutoManagementAddressEnum
    {
        public static List<QuestionOptionModel> GetQuestionList
        {
            get
            {

                return new List<QuestionOptionModel> { SACOS, GRANEL };

            }
        }
        public static QuestionOptionModel SACOS = new QuestionOptionModel()
        {
            IdQuestion = "01",
            NameQuestion = "Propia"
        };

        public static QuestionOptionModel GRANEL = new QuestionOptionModel()
        {
            IdQuestion = "02",
            NameQuestion = "De un cliente"
        };
    }
}
