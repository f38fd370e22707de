global using static Controller.DS5100A.DS5100A;
