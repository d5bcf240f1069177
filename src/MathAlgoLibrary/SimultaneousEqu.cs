/*
 * Parses a set of equations and prints them grouped by the variable names they share. Solver
 * parses each string into its own LinearAndQuad. GroupEquations assigns every equation to a group.
 * PrintEquations writes each group's equations, merged coefficients and constants through
 * cAddString, and Solver returns the string it builds.
 */
using System;

namespace MathAlgoLibrary
{
    public class SimultaneousEqu
    {
        /// <summary>
        /// Groups in creation order. Each group keeps its variable names and the indexes of its
        /// equations in MyEquations, and iGroupCount is the number of groups.
        /// </summary>
        sGrouping[] MyGroup;
        int iGroupCount;
        LinearAndQuad[] MyEquations;

        int iTotalEquation;


        void PrintEquations()
        {


            // A null group list prints nothing.
            foreach (var Group in MyGroup ?? new sGrouping[0])
            {
                for (int j = 0; j < Group.iEquationCounter; j++)
                {

                    // Equations come out group by group, in the order each was added to its group,
                    // not in input order.
                    int i = Group.iEquationNumber[j];
                    var obj = MyEquations[i];

                    cAddString.AddString(obj.sGetEquation(), EColorName.EPink_);
                    foreach (var obj1 in obj.dGetAllVariableInfo() ?? new ReduceVariableInfo[0])
                    {

                        cAddString.AddString(obj1.VariableName + "=" + obj1.Coefficeint.ToString(), EColorName.EOrange_);
                    }


                    cAddString.AddString("Constant =" + obj.dGetConstantValue().ToString(), EColorName.EOrange_);



                }



            }
        }

        /// <summary>
        /// Example ["X+Y=3", "X-Y=1", "Z=2"]: the first two form group 1 through X and Y. "Z=2"
        /// shares no name, so it forms group 2.
        /// </summary>
        public string Solver(string[] Sequation)
        {
            cAddString.ResetString();
            iTotalEquation = Sequation.Length;


            Array.Resize(ref MyEquations, Sequation.Length);

            for (int i = 0; i < iTotalEquation; i++)
            {
                MyEquations[i] = new LinearAndQuad();
                // Each equation gets a fresh LinearAndQuad, because its parse state builds up
                // across calls.
                MyEquations[i].Solver(Sequation[i], 3);

            }

            GroupEquations();

            PrintEquations();




            return cAddString.AddStringToFinalString(1, "OneLiner");
        }

        /// <summary>
        /// Each pass groups one equation, so with n equations the loop stops on pass n+1, when no
        /// equation has GroupNumber 0.
        /// </summary>
        void GroupEquations()
        {
            bool bMakeLoopAgain = true;

            while (bMakeLoopAgain)
            {
                bMakeLoopAgain = false;
                //Find Equation with maximum variable
                int iMaxVarValue = -1;
                int iMaxVarIndex = 0;
                int iEquationCounter = 0;
                foreach (LinearAndQuad obj in MyEquations)
                {
                    if (obj.GroupNumber == 0)
                    {
                        // Strict greater-than keeps the earliest equation on ties. Starting at -1
                        // lets an equation with no variables be picked too.
                        if (obj.iGetTotalVariable() > iMaxVarValue)
                        {
                            iMaxVarValue = obj.iGetTotalVariable();
                            iMaxVarIndex = iEquationCounter;
                        }

                        bMakeLoopAgain = true;
                    }
                    iEquationCounter++;
                }
                if (bMakeLoopAgain == false)
                    break;

                bool bFoundMatch = false;
                int iGroupCounter = 0;
                // The equation joins the first group that shares at least one variable name, and
                // later groups are not checked.
                for (int i = 0; i < iGroupCount; i++)
                {
                    string[] sGroupVariable;
                    sGroupVariable = MyEquations[iMaxVarIndex].sGetallVariable();
                    for (int iVariable1 = 0; iVariable1 < MyGroup[i].SVariable.Length; iVariable1++)
                    {
                        for (int iVariable2 = 0; iVariable2 < sGroupVariable.Length; iVariable2++)
                        {
                            if (MyGroup[i].SVariable[iVariable1] == sGroupVariable[iVariable2])
                            {
                                bFoundMatch = true;
                                iGroupCounter = i;

                                break;
                            }
                        }
                        if (bFoundMatch)
                            break;


                    }
                    if (bFoundMatch)
                        break;
                }


                // An equation with no variables never matches, so it gets a group of its own.
                if (!bFoundMatch)
                {
                    //Create a new Group

                    iGroupCount++;
                    Array.Resize(ref MyGroup, iGroupCount);
                    MyGroup[iGroupCount - 1].iEquationCounter++;
                    MyGroup[iGroupCount - 1].SVariable = MyEquations[iMaxVarIndex].sGetallVariable();


                    Array.Resize(ref MyGroup[iGroupCount - 1].iEquationNumber, MyGroup[iGroupCount - 1].iEquationCounter);
                    MyGroup[iGroupCount - 1].iEquationNumber[MyGroup[iGroupCount - 1].iEquationCounter - 1] = iMaxVarIndex;
                    // GroupNumber is one-based, so 0 can mean not yet grouped.
                    MyEquations[iMaxVarIndex].GroupNumber = iGroupCount;//Groupnumber just to simplify Operation


                }
                else
                {
                    //Add in exsisting Group

                    MyGroup[iGroupCounter].iEquationCounter++;
                    Array.Resize(ref MyGroup[iGroupCounter].iEquationNumber, MyGroup[iGroupCounter].iEquationCounter);
                    MyGroup[iGroupCounter].iEquationNumber[MyGroup[iGroupCounter].iEquationCounter - 1] = iMaxVarIndex;
                    MyEquations[iMaxVarIndex].GroupNumber = iGroupCounter + 1;
                    // Adds the equation's names that the group lacks, so later equations can join
                    // through any of them.
                    string[] sGroupVariable = MyEquations[iMaxVarIndex].sGetallVariable();
                    for (int iVariable2 = 0; iVariable2 < sGroupVariable.Length; iVariable2++)
                    {
                        bool bFoundVariableMatch = false;
                        for (int iVariable1 = 0; iVariable1 < MyGroup[iGroupCounter].SVariable.Length; iVariable1++)
                        {
                            if (sGroupVariable[iVariable2] == MyGroup[iGroupCounter].SVariable[iVariable1])
                            {
                                bFoundVariableMatch = true;
                                break;
                            }

                        }
                        if (!bFoundVariableMatch)
                        {
                            int len = MyGroup[iGroupCounter].SVariable.Length + 1;
                            Array.Resize(ref MyGroup[iGroupCounter].SVariable, len);
                            MyGroup[iGroupCounter].SVariable[len - 1] = sGroupVariable[iVariable2];
                        }


                    }





                }







            }


        }

    }

}
